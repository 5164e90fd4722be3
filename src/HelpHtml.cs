/*
 * Builds the complete help page as a single HTML string that the caller can serve or show as it
 * is. One static method appends fixed markup and Japanese help text, piece by piece, to a local
 * string and returns it. It shares no state and needs no setup, so any number of calls in any
 * order give the same page. The page is split into one div per screen of the tool: overview, basic
 * settings, recipient, sender, reverse side, recipient registration, sender registration,
 * recipient list, and a closing footer. Several sentences describe behaviour that lives elsewhere,
 * so that text has to change when that behaviour changes.
 */
using System;

namespace tegami
{
    /// <summary>
    /// Holds only the help-page builder. It has no fields, so nothing is kept between calls.
    /// </summary>
    class HelpHtml
    {
        /// <summary>
        /// Takes no input and always returns the same text, which is rebuilt from the literals
        /// below on every call. The result has CRLF line endings and is not cached.
        /// </summary>
        public static String HtmlStr()
        {
            // Collects the whole document. Each append adds one source line of markup ending in CRLF.
            string html;

            // Starts from an empty string so every later step is a plain append and the result
            // never begins with stray text.
            html  = "";
            // The doctype sets standards mode for the browser. The markup that follows is the only
            // content, with no template or placeholders.
            html += "<!doctype html>\r\n";
            html += "  <head>\r\n";
            // Declares the text as UTF-8. The Japanese text only displays correctly if the caller
            // also encodes the returned string as UTF-8 when writing it out.
            html += "      <meta http-equiv='content-type' content='text/html; charset=UTF-8' />\r\n";
            html += "      <LINK REL='SHORTCUT ICON' HREF='./img/favicon.ico' X-Content-Type-Options=nosniff' />\r\n";
            // The title and the large heading repeat the same wording, so if the product name
            // changes, update both.
            html += "      <title>tegami ヘルプ</title>\r\n";
            html += "  </head>\r\n";
            // Head attributes use single quotes, while body attributes use escaped double quotes.
            // Both forms are valid HTML, so either style can be used when adding markup.
            html += "  <body style='padding:20px;'>\r\n";
            // Each section repeats the same inline style instead of using a shared stylesheet. A
            // colour or spacing change therefore has to be made in every div.
            html += "      <div id=\"help\" style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            html += "          <span style=\"font-size:x-large; font-weight:bold;\">tegami ヘルプ</span><br>\r\n";
            html += "          <br>\r\n";
            html += "          <hr>\r\n";
            // Headings are spans made bold and large, not h-elements, so any script or style that
            // looks for headings will not find them.
            html += "          <span style=\"font-size:large; font-weight:bold;\">◇「概要」◇</span><br>\r\n";
            html += "          <br>\r\n";
            html += "          ●ご利用方法の概要<br>\r\n";
            html += "          ご利用いただき、ありがとうございます。<br>\r\n";
            html += "          tegamiは、「はがき」などの宛名書きのPDFファイルを簡単に作成するためのソフトウェアです。様々な用紙サイズやフォント、文字色を指定してPDFを作成することができます。裏書には画像や文字を好きな位置に書くことができ、文字の色を変えたり、回転することもできます。<br>\r\n";
            html += "          このヘルプ画面をご覧頂いている方は、既にインストールまで完了しているはずなので、インストール後からのご利用方法をこの画面でご案内します。<br>\r\n";
            html += "          tegamiは、インストール時にパソコンのレジストリへの登録を行っていませんので、インストール/アンインストールを繰り返してもパソコン内に無駄な登録やファイル等が残ることはありません。お気軽にお試しいただけます。<br>\r\n";
            html += "          ただし、ライセンス購入後は、SerialNo.iniとLicense.iniを削除してしまうと試用版に戻ってしまうため、これらのファイルは保存しておくようにしてください。<br>\r\n";
            // This paragraph tells the user how the trial mode and the Sample mark are removed. It
            // must match the licence handling in the program, including the file names and where
            // the file is placed.
            html += "          tegamiは、インストール直後は試用版として動作し、作成されるPDFには「Sample」の文字が表示されます。「Sample」の文字は、ライセンス購入後に送付されるLicense.iniをtegamiの実行ファイル（tegami.exe）と同じフォルダ内に保存してから、tegami.exeを実行すると「Sample」の文字がないPDFが作成されます。<br>\r\n";
            html += "          <br>\r\n";
            html += "          tegamiでのPDF作成作業は、すべてブラウザ（Firefox、Chrome、Edge）上で行います。<br>\r\n";
            html += "          このヘルプ画面までたどりつくには、tegami.exe（tegami Server）を実行し、ブラウザから「http://127.0.0.1:64100/index.html」（tegami Server）にアクセスしているはずです。tegami Serverは、ブラウザから送られたデータに基づいてPDFを作成する機能を提供するためのもので、tegami Serverのウィンドウ画面では、ブラウザを起動する以外に操作することはありません。<br>\r\n";
            html += "          tegami Serverの画面で［ブラウザを起動］をクリックすると既定のブラウザとtegamiのブラウザ（tegami browser）が起動します。既定のブラウザでPDFを作成するための各種パラメータを指定し、その結果作成されたPDFがtegami browserに表示されます。<br>\r\n";
            html += "          ブラウザを利用していますが、tegamiが外部のコンピュータと通信を行うことはありません。tegami Serverと名前を付けていますが、ブラウザからtegami Serverへのデータ送信、tegami ServerでのPDFの作成、これらの動作はtegamiをインストールした単独のパソコン内で実行されます。<br>\r\n";
            html += "          ブラウザ上で設定データを変更すると、ブラウザが値の変化を検出してtegami Serverにデータを送信し、tegami Serverがデータに基づいてPDFを作成します。PDFが作成されると、tegami browserに表示されます。<br>\r\n";
            // This states when the browser page sends data: selects and checkboxes send at once,
            // while text boxes send on Enter or when focus leaves. Keep it in step with the page's
            // script.
            html += "          セレクトボックスやチェックボックス等は変更した直後にブラウザからtegami Serverにデータが送られてPDFが作成されますが、文字サイズ、透明度、備考等のテキストボックスは、値を変更しただけではデータが送信されないため、変更後に[Enter]キーを押すか、テキストボックスの外を一回クリックしてください。<br>\r\n";
            // Says numeric boxes accept only half-width digits. If that input filter changes, this
            // sentence becomes inaccurate.
            html += "          また、単位がmmやptなどの数値を入力するためのテキストボックスは、半角数字のみ入力できるようになっているため、日本語入力での数字は入力できません。テンキーで入力するか、日本語入力から半角入力に切り替えて入力してください。<br>\r\n";
            html += "          <br>\r\n";
            html += "          「基本設定」用紙のサイズ、紙の向きなど、スタイルの基本を決める項目を設定します。<br>\r\n";
            html += "          「宛先」宛名書きのフォントや位置を設定します。<br>\r\n";
            html += "          「差出人」差出人のフォントや位置を設定します。<br>\r\n";
            html += "          「裏書」裏書に表示する画像や文章を指定します。<br>\r\n";
            html += "          「宛先登録」宛先に使う住所、氏名、会社名、所属などを登録します。<br>\r\n";
            html += "          「差出人登録」差出人に使う住所、氏名、会社名、所属などを登録します。<br>\r\n";
            html += "          「宛先リスト」宛先登録で登録された人のデータが表示されます。各項目でフィルターをかけて必要なデータだけを表示することができます。<br>\r\n";
            html += "          <br>\r\n";
            html += "          「宛先登録」、「差出人登録」、「裏書」（年賀状などのとき）で登録を行い、「基本設定」、「宛先」、「差出人」で紙の選択、住所位置、宛名位置などを指定してPDFを作成します。<br>\r\n";
            html += "          「宛先リスト」に表示されている宛先がPDFに書き出されます。作成する宛先だけが「宛先リスト」に抽出されるようにフィルターの項目を入力してください。<br>\r\n";
            html += "          <br>\r\n";
            html += "          ●ライセンスについて<br>\r\n";
            html += "          tegamiは、インストール直後は、試用版として動作し、PDFには「Sample」の文字が表示されます。<br>\r\n";
            html += "          PDFから「Sample」の文字を取り除くにはライセンスをご購入いただき、送付されたLicense.iniをtegamiの実行ファイルと同じフォルダ内に保存する必要があります。<br>\r\n";
            html += "          試用版とライセンス購入後の機能的な差異はありません。試用版で十分にお試しいただいてから、ご購入を検討してください。<br>\r\n";
            html += "          <br>\r\n";
            html += "          ・購入方法<br>\r\n";
            // A relative link to the bundled Readme with the fragment kounyu, opened in a new tab.
            // It only works if Readme.html is served next to this page and still has an element
            // with that id.
            html += "          tegamiに同梱されている、<a href=\"./Readme.html#kounyu\" target=\"_blank\">Readme.html</a>をご参照ください。<br>\r\n";
            html += "          <br>\r\n";
            html += "          ●フォントについて<br>\r\n";
            // Describes the fonts folder beside the executable, one subfolder per font, and says a
            // server restart is needed after adding fonts. That matches a program that reads fonts
            // only at startup.
            html += "          tegamiの実行ファイルがあるフォルダ内のfontsフォルダにあるフォントファイル（.ttf）を利用できます。<br>\r\n";
            html += "          フリーで利用できるフォントファイル（.ttf）をダウンロードして以下のようにfontsフォルダ内にサブフォルダを作成して.ttfフォントファイルを格納すれば、お好きなフォントでPDFを作成することができます。<br>\r\n";
            html += "          フォントファイルを追加した後は、tegami Serverを再起動してください。<br>\r\n";
            html += "          [tegami]フォルダ - [fonts]フォルダ - [○×△]フォルダ - ○×△.ttf<br>\r\n";
            html += "          <br>\r\n";
            html += "          ●位置X,Yの移動ボタンについて<br>\r\n";
            html += "          PDF内の文字や画像を移動するときは、下記ボタンをクリックしてください。<br>\r\n";
            // The four arrow images are loaded from ./img relative to the page's own URL. This
            // line ends with an em space and no line break, so the next sentence is rendered on
            // the same line after it.
            html += "          <img src=\"./img/arrow_l.png\" width=\"18px\"><img src=\"./img/arrow_r.png\" width=\"18px\"><img src=\"./img/arrow_d.png\" width=\"18px\"><img src=\"./img/arrow_u.png\" width=\"18px\">をクリックすると、0.2mm移動します。&emsp;\r\n";
            // States a 0.2 mm step for a plain click and 5 mm with Shift, Ctrl or Alt. If those
            // steps change, update these numbers to match.
            html += "          さらに、[Shift]や[Ctrl]または、[Alt]のいずれかを押しながらクリックすると、それぞれ5mm移動できます。<br>\r\n";
            // Explains the coordinates: origin at the paper's top-left corner, positive to the
            // right and downward, with a text Y value marking the baseline of the characters. This
            // tells users how to read the X/Y fields.
            html += "          XY位置は用紙の左上を原点とし、右下がプラス方向になります。<br>\r\n";
            html += "          文字のY位置は、文字の下のラインの位置です。<br>\r\n";
            html += "          <br>\r\n";
            html += "          ●アンインストールの方法について<br>\r\n";
            html += "          アンインストールする場合は、インストール時に展開したtegamiフォルダを削除してください。<br>\r\n";
            html += "          tegamiは、インストール時にパソコンのレジストリへの登録は行っていませんので、ファイルの削除だけでアンインストールが完了します。<br>\r\n";
            html += "          <br>\r\n";
            html += "      </div>\r\n";
            // Only this div and the first one have ids, so only these two sections can be reached
            // by a URL fragment or an id lookup.
            html += "      <div id=\"kihon_cldr\" style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            html += "          <hr>\r\n";
            html += "          <span style=\"font-size:large; font-weight:bold;\">◇「基本設定」◇</span><br>\r\n";
            html += "          <br>\r\n";
            html += "          ●「設定リスト」<br>\r\n";
            html += "          PDFを作成した際の設定データを登録しておき、次回の作成のときに登録データを呼び出すことで同じような宛名書きを短時間で作成することができます。<br>\r\n";
            html += "          ・[読み出し]<br>\r\n";
            html += "          「設定リスト」で選択された登録データを読み出して画面に反映します。<br>\r\n";
            html += "          ・[削除]<br>\r\n";
            html += "          「設定リスト」で選択されている登録データを削除します。<br>\r\n";
            html += "          ・[現在の設定をリストに追加]<br>\r\n";
            html += "          現在の設定データを登録することができます。登録が完了すると「設定リスト」に、登録名が追加されます。<br>\r\n";
            html += "          ・[更新]<br>\r\n";
            html += "          「設定リスト」で現在選択されている登録データを現在画面上に表示されている設定内容で更新します。<br>\r\n";
            html += "          ・[下へ] [上へ]<br>\r\n";
            html += "          「設定リスト」で現在選択されている登録データのリスト上の表示順位を上下に移動することができます。<br>\r\n";
            html += "          <br>\r\n";
            html += "          ●「他の定形外」<br>\r\n";
            html += "          「用紙サイズ」で「他の定形外」を選択すると、縦、横のサイズを自由に設定できるようになります。<br>\r\n";
            html += "          <br>\r\n";
            html += "          ●「インポート」「エクスポート」<br>\r\n";
            html += "          現在の設定内容をファイルに出力（エクスポート）することができます。また、エクスポートされたファイルから設定を読み込んで（インポート）、画面に表示することもできます。<br>\r\n";
            html += "          <br>\r\n";
            html += "      </div>\r\n";
            // This section and all later ones have no id. Give one an id if it needs to be linked
            // to directly.
            html += "      <div style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            html += "          <hr>\r\n";
            html += "          <span style=\"font-size:large; font-weight:bold;\">◇「宛先」◇</span><br>\r\n";
            html += "          <br>\r\n";
            html += "          住所、会社名、所属、氏名など、宛先を書く位置を指定します。<br>\r\n";
            html += "          宛先住所に宛先の自宅住所を使うか、会社の住所を使うかをラジオボタンで選択することができます。会社住所を選択したときは、会社名、所属、役職もPDFに書き出すことができます。自宅住所を選択したときは、会社名、所属、役職はPDFに書き出されません。<br>\r\n";
            // Describes how the second address line is fitted: first its start position moves, and
            // then the font size shrinks until the text fits the paper.
            html += "          住所の「2行目開始位置」は、住所位置からの字下げの位置ですが、2行目が紙からはみ出す場合は、2行目の開始位置を自動調整します。2行目の開始位置を調整しても紙からはみ出す場合は、紙のサイズに収まるようにフォントサイズが自動調整されます。<br>\r\n";
            html += "          氏名は(1)～(5)の5人分を書くことができます。家族の場合、二人目以降の苗字を省略することが考えられますが、(2)以降で苗字を省略する場合も「氏」のXY位置を(1)と同じように指定してください。縦書きの場合であれば、「氏」のY位置、「名」の開始位置、「敬称」の開始位置を(1)～(5)で同じ数値にすることで同じ位置から書き始めることができます。<br>\r\n";
            html += "          <br>\r\n";
            html += "      </div>\r\n";
            html += "      <div style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            html += "          <hr>\r\n";
            html += "          <span style=\"font-size:large; font-weight:bold;\">◇「差出人」◇</span><br>\r\n";
            html += "          <br>\r\n";
            html += "          住所、氏名など、差出人を書く位置を指定します。<br>\r\n";
            html += "          差出人の自宅住所を使うか、会社の住所を使うかをラジオボタンで選択することができます。会社住所を選択したときは、会社名、所属、役職もPDFに書き出すことができます。自宅住所を選択したときは、会社名、所属、役職はPDFに書き出されません。<br>\r\n";
            html += "          差出人を表側に書き出すか、裏側に書くかの選択をすることができます。<br>\r\n";
            html += "          氏名は(1)～(5)の5人分を書くことができます。家族の場合、二人目以降の苗字を省略することが考えられますが、(2)以降で苗字を省略する場合も「氏」のXY位置を(1)と同じように指定してください。縦書きの場合であれば、「氏」のY位置、「名」の開始位置、「敬称」の開始位置を(1)～(5)で同じ数値にすることで同じ位置から書き始めることができます。<br>\r\n";
            html += "          <br>\r\n";
            html += "          画像やQRコードも追加することができます。会社のロゴマークの表示などに利用できます。<br>\r\n";
            html += "          <br>\r\n";
            html += "      </div>\r\n";
            html += "      <div style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            html += "          <hr>\r\n";
            html += "          <span style=\"font-size:large; font-weight:bold;\">◇「裏書」◇</span><br>\r\n";
            html += "          <br>\r\n";
            // States a limit of ten images and ten text items on the reverse side. The number must
            // match what the input screen allows.
            html += "          画像と文章を各10個までPDFに書き出すことができます。<br>\r\n";
            html += "          <br>\r\n";
            html += "      </div>\r\n";
            html += "      <div style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            html += "          <hr>\r\n";
            html += "          <span style=\"font-size:large; font-weight:bold;\">◇「宛先登録」◇</span><br>\r\n";
            html += "          <br>\r\n";
            html += "          宛先を登録します。<br>\r\n";
            html += "          登録した宛先データは、「宛先リスト」に表示されます。「宛先リスト」に表示されている宛先がPDFに書き出されます。「宛先リスト」では、作成に必要な宛先だけを抽出できるようフィルターに検索文字を入力することができます。<br>\r\n";
            // Documents the address format: everything after a half-width slash goes on the second
            // address line. The PDF writer's splitting rule must stay the same for this to hold.
            html += "          住所に /（半角スラッシュ）を入れると、 /（半角スラッシュ）以降が住所の2行目としてPDFに書き込まれます。<br>\r\n";
            // Shows the button icon inline at the same 18px width as the arrows, so the help
            // matches the buttons on the registration screen.
            html += "          <img src=\"./img/home.png\" width=\"18px\">（住所検索ボタン） クリックすると郵便番号に該当する住所を自動入力します。<br>\r\n";
            html += "          <img src=\"./img/postcode.png\" width=\"18px\">（郵便番号ボタン） クリックするとブラウザの新規タブに住所に該当する郵便番号が表示されます。<br>\r\n";
            html += "          <br>\r\n";
            html += "          写真を3枚まで登録することができます。登録された写真は、「宛先リスト」に表示されます。宛先としてPDFに書き出すことはできませんが、顔写真などを登録しておくことで宛先の管理に役立てることができます。<br>\r\n";
            html += "          <br>\r\n";
            html += "      </div>\r\n";
            html += "      <div style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            html += "          <hr>\r\n";
            html += "          <span style=\"font-size:large; font-weight:bold;\">◇「差出人登録」◇</span><br>\r\n";
            html += "          <br>\r\n";
            html += "          差出人を登録します。<br>\r\n";
            // Repeats the slash and button text from the recipient section word for word. Change
            // both sections together.
            html += "          住所に /（半角スラッシュ）を入れると、 /（半角スラッシュ）以降が住所の2行目としてPDFに書き込まれます。<br>\r\n";
            html += "          <img src=\"./img/home.png\" width=\"18px\">（住所検索ボタン） クリックすると郵便番号に該当する住所を自動入力します。<br>\r\n";
            html += "          <img src=\"./img/postcode.png\" width=\"18px\">（郵便番号ボタン） クリックするとブラウザの新規タブに住所に該当する郵便番号が表示されます。<br>\r\n";
            html += "          <br>\r\n";
            html += "          画像ファイルとQRコードを登録することができます。<br>\r\n";
            html += "          ・QRコードの「テキスト」 コード化するテキストを入力します。<br>\r\n";
            html += "          ・QRコードの「組み込み画像」 画像ファイルを指定することで、QRコードの中心に指定画像を表示することができます。<br>\r\n";
            // A usage note only. It tells users to check by scanning the printed code, because
            // readability depends on size, an embedded image, and text length.
            html += "          作成されたQRコードをスマートフォンなどで読み取った際に解読できるかどうかはQRコードのサイズ、組み込み画像のあり/なしやサイズ、テキスト文字の長さによって変わってきます。QRコードのサイズが大きい方が、より長いテキストを識別でき、組み込み画像がない方が識別しやすくなります。ご利用の際は、出来上がったQRコードを実際にスマートフォンなどで読み取って確認してください。<br>\r\n";
            html += "          <br>\r\n";
            html += "      </div>\r\n";
            html += "      <div style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            html += "          <hr>\r\n";
            html += "          <span style=\"font-size:large; font-weight:bold;\">◇「宛先リスト」◇</span><br>\r\n";
            html += "          <br>\r\n";
            html += "          「宛先登録」で宛先が追加されると「宛先リスト」に表示されます。「宛先リスト」に表示されている宛先がPDFに書き出されます。「宛先リスト」のフィルターを入力してリストに表示される宛先を絞り込むことで、必要な宛先だけをPDFに書き出すことができます。<br>\r\n";
            // Describes negation in the filter: a leading exclamation mark means "not". The worked
            // example uses the full-width form before the word, so the filter input is expected to
            // accept that character.
            html += "          フィルタの入力は、先頭に！を付けると「以外」の意味になります。例えば、年賀状を作成するときに喪中欠礼をいただいた方への年賀状を遠慮する場合、喪中欠礼をいただいたときに「宛先登録」の「備考」欄に「喪中」と入力し、年賀状作成のときに「宛先リスト」の「備考」のフィルターに「！喪中」と入力すれば、「宛先リスト」には喪中の方以外の宛先だけが表示され、年賀状の宛先がPDFに書き出されます。<br>\r\n";
            // States that only the entries shown in the list, and only when this checkbox is
            // ticked, are written to the PDF.
            html += "          「PDF作成する」 チェックボックスにチェックを入れると「宛先リスト」に表示されている宛先をPDFに書き出します。「PDF作成する」にチェックが入っていないときは、PDFに書き出されません。<br>\r\n";
            // Makes clear that the column-choice checkboxes affect only the display, never the PDF
            // output.
            html += "          「表示項目指定」 ボタンをクリックすると「宛先リスト」に表示する項目のチェックボックスが表示されます。チェックボックスにチェックを入れた項目が「宛先リスト」に表示されます。「表示項目指定」は、「宛先リスト」の表示に影響を与えますが、画面の見易さのための機能であり、チェックの有無がPDFの出力に影響を与えることはありません。<br>\r\n";
            html += "          <img src=\"./img/edit.png\" width=\"18px\">（編集ボタン）宛先編集画面を表示します。<br>\r\n";
            html += "          <img src=\"./img/del.png\" width=\"18px\">（削除ボタン）宛先を削除します。<br>\r\n";
            html += "          <br>\r\n";
            html += "      </div>\r\n";
            html += "      <div style=\"color:royalblue; font-size:small; line-height:2.0em;\">\r\n";
            // The closing div holds the footer only, after a rule like the other sections.
            html += "          <hr>\r\n";
            html += "          年賀状、暑中見舞いの他、各種はがき作成や手紙の宛名書きにご活用ください。<br>\r\n";
            html += "          <br>\r\n";
            html += "          &emsp;&emsp;&copy; 2020 T.Yamada<br>\r\n";
            html += "      </div>\r\n";
            // Twenty line breaks add blank space below the footer so the last section does not sit
            // at the bottom edge of the view.
            html += "      <br><br><br><br><br><br><br><br><br><br><br><br><br><br><br><br><br><br><br><br>\r\n";
            // Closes the body and the document. No script is included, so the page works as static
            // text.
            html += "  </body>\r\n";
            html += "</html>\r\n";

            // Returns the finished document. The caller decides the encoding and how it is
            // delivered.
            return html;
        }
    }
}
