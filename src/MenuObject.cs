/*
 * Drives every menu-screen UI element from one component: the inspector value Id picks a role,
 * Start fetches that role's Image, Text, RectTransform or AudioSource and loads its sprites, clips
 * or text assets from Resources, and Update runs the matching handler every frame. Each handler
 * first decides whether the current MenuManager.Page belongs to the element (IsPage), then calls a
 * shared helper (ImageCommon, TextCommon, AudioCommon or CursorCommon) that fades alpha, volume or
 * width from MenuManager.PageChange. The helpers treat PageChange 0–7 as the outgoing half of a
 * transition, 8–15 as the incoming half and 16 as the settled state, where IsShown is latched.
 * Sprites, strings and clips are swapped only once PageChange reaches 8, so content changes while
 * the element fades in. The class reads MenuManager and GameSettings state but never writes to
 * either.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One class serves many unrelated UI objects, so the private fields below are shared scratch space
/// whose meaning depends on the role: Side, Sprite, DefaultScale and DefaultPosition hold different
/// things for a portrait, a cursor or a balloon. When adding a role, give it a new Id, add one
/// branch to Start and one to Update, and set the fields it needs in its own Start method.
/// </summary>
public class MenuObject : MonoBehaviour {

    // Update is called once per frame
    void Update()
    {
        // Dispatch by Id: each known Id matches exactly one branch, and an Id with no branch makes
        // the object do nothing each frame. Unity runs Start before the first Update, so every
        // handler can rely on the components its Start method fetched.
        if (Id == 5000) CommonTextLeftUpdate();
        if (Id == 5001) CommonTextCenterUpdate();
        if (Id == 5002) CommonTextRightUpdate();

        if (Id == 5010) CommonLoadingBackUpdate();
        if (Id == 5011) CommonLoadingSymbolUpdate();

        // Ids 10 and 11 share one handler; PortraitHalfStart keeps the last digit as Side, so Id
        // 10 follows player one's cursor and Id 11 follows player two's.
        if (Id == 10 || Id == 11) PortraitHalfUpdate();
        if (Id == 50) PortraitFullUpdate();

        if (Id == 60 || Id == 61) BackPatternHalfUpdate();
        if (Id == 70) BackPatternFullUpdate();

        if (Id == 80 || Id == 81) BackLandscapeFullUpdate();

        if (Id == 20) BackDotUpdate();
        if (Id == 30) BackDarkUpdate();
        if (Id == 40) BackStaticUpdate();

        if (Id == 200) CursorUpdate();
        if (Id == 260) CursorListUpdate();
        if (Id == 201) CursorBottomUpdate();
        if (Id == 202) CursorBottomSelectUpdate();

        // Id 205 is the gallery figure and Id 206 its reflection; ArtGalleryCharacterStart sets
        // IsShadow only when the last digit is 6.
        if (Id == 205 || Id == 206) ArtGalleryCharacterUpdate();
        if (Id == 204) TitleLogoUpdate();
        if (Id == 203) ArrowUpdate();
        if (Id == 210) FaceListUpdate();
        if (Id == 211) FaceIconUpdate();
        if (Id == 212) FaceCrownUpdate();
        if (Id == 250) FaceListLeagueUpdate();
        if (Id == 220 || Id == 221) BalloonUpdate();
        if (Id == 207) LeagueMapUpdate();
        if (Id == 310) LeagueFacePlayerUpdate();
        if (Id == 311) LeagueFaceAiUpdate();
        if (Id == 312) LeagueCheckUpdate();

        // The three title decoration Ids become Side 0, 1 and 2 in TitleSlideStart, and Side 2 is
        // the only one shown away from the title page.
        if (Id == 400 || Id == 401 || Id == 402) TitleSlideUpdate();
        if (Id == 410) PressAnyKeyUpdate();

        // Ids 320 to 327 all run the menu sound handler; AudioMenuStart turns the last digit into
        // Side 0 to 7, and each Side listens for a different trigger (cursor move, entry, page
        // change, option or colour change).
        if (Id == 320 || Id == 321 || Id == 322 || Id == 323 || Id == 324 || Id == 325 || Id == 326 || Id == 327) AudioMenuUpdate();
        if (Id == 301) AudioMainUpdate();
        if (Id == 302) AudioSessionUpdate();
        if (Id == 303) AudioTrackUpdate();
        if (Id == 304) AudioTitleUpdate();

        if (Id == 1080) TextTrackGaugeUpdate();
        if (Id == 420) TrackGaugeFrameUpdate();
        if (Id == 430) TrackGaugeUpdate();

        if (Id == 1000) TextTopLeftUpdate();
        if (Id == 1002) TextTopRightUpdate();
        if (Id == 1040) TextMiddleUpdate();
        if (Id == 1030) TextBottomUpdate();
        if (Id == 1031) TextBottomTitleUpdate();
        if (Id == 1060) TextListUpdate();
        if (Id == 1070) TextNewsUpdate();
        if (Id == 1001) TextGuideUpdate();
        if (Id == 1050) TextPageUpdate();
        if (Id == 1010 || Id == 1011) TextOperatorUpdate();
        if (Id == 1020 || Id == 1021) TextCharacterUpdate();
        if (Id == 1090) TextCharaGalleryUpdate();
        if (Id == 440) KnowledgeUpdate();
        if (Id == 450) KnowledgeWindowUpdate();
        // Ids 1100 and 1101 share the knowledge text handler; TextKnowledgeStart uses Id % 2 so
        // the even Id shows the question and the odd Id the answer.
        if (Id == 1100 || Id == 1101) TextKnowledgeUpdate();
        if (Id == 1200) TextExpCharacterSelectUpdate();
        if (Id == 1201) TextExpLeagueMainUpdate();
    }

    // Start is called before the first frame update
    void Start()
    {
        // MenuManager is fetched before any role's setup because every Update handler and the
        // shared fade helpers read its Page and counters. GameObject.Find returns null when no
        // active object of that name exists, and the GetComponent call would then throw, so the
        // scene must contain an active object named MenuManager carrying that component when this
        // Start runs.
        MenuManager = GameObject.Find("MenuManager").GetComponent<MenuManager>();

        // 全画面
        if (Id == 5000) CommonTextLeftStart();
        if (Id == 5001) CommonTextCenterStart();
        if (Id == 5002) CommonTextRightStart();

        // ローディング
        if (Id == 5010) CommonLoadingBackStart();
        if (Id == 5011) CommonLoadingSymbolStart();

        // キャラクター立ち絵
        if (Id == 10 || Id == 11) PortraitHalfStart();
        if (Id == 50) PortraitFullStart();

        // 背景柄
        if (Id == 60 || Id == 61) BackPatternHalfStart();
        if (Id == 70) BackPatternFullStart();

        // 背景風景画像
        if (Id == 80 || Id == 81) BackLandscapeFullStart();

        // 背景ドット
        if (Id == 20) BackDotStart();

        // 背景暗色
        if (Id == 30) BackDarkStart();

        // 背景静止映像
        if (Id == 40) BackStaticStart();

        // カーソル
        if (Id == 200) CursorStart();
        if (Id == 260) CursorListStart();
        if (Id == 201) CursorBottomStart();
        if (Id == 202) CursorBottomSelectStart();

        // キャラギャラリー
        if (Id == 205 || Id == 206) ArtGalleryCharacterStart();

        // タイトルロゴ
        if (Id == 204) TitleLogoStart();

        // トラック矢印
        if (Id == 203) ArrowStart();

        // キャラクター顔
        if (Id == 210) FaceListStart();
        if (Id == 211) FaceIconStart();
        if (Id == 212) FaceCrownStart();
        if (Id == 250) FaceListLeagueStart();

        // 吹き出し
        if (Id == 220 || Id == 221) BalloonStart();

        // リーグマップ
        if (Id == 207) LeagueMapStart();
        if (Id == 310) LeagueFacePlayerStart();
        if (Id == 311) LeagueFaceAiStart();
        if (Id == 312) LeagueCheckStart();

        // タイトル装飾
        if (Id == 400 || Id == 401 || Id == 402) TitleSlideStart();

        // Press Any Key
        if (Id == 410) PressAnyKeyStart();

        // サウンド Menu
        if (Id == 320 || Id == 321 || Id == 322 || Id == 323 || Id == 324 || Id == 325 || Id == 326 || Id == 327) AudioMenuStart();

        // サウンド Main
        if (Id == 301) AudioMainStart();

        // サウンド Session
        if (Id == 302) AudioSessionStart();

        // サウンド Track
        if (Id == 303) AudioTrackStart();

        // サウンド Title
        if (Id == 304) AudioTitleStart();

        // テキスト 1 / __
        if (Id == 1080) TextTrackGaugeStart();
        if (Id == 420) TrackGaugeFrameStart();
        if (Id == 430) TrackGaugeStart();

        // テキスト トラック長
        if (Id == 1000) TextTopLeftStart();
        if (Id == 1002) TextTopRightStart();

        // テキスト 結果等
        if (Id == 1040) TextMiddleStart();
        if (Id == 1030) TextBottomStart();
        if (Id == 1031) TextBottomTitleStart();

        // テキスト リスト
        if (Id == 1060) TextListStart();

        // テキスト ニュース
        if (Id == 1070) TextNewsStart();

        // テキスト ページ指南
        if (Id == 1001) TextGuideStart();

        // テキスト page名
        if (Id == 1050) TextPageStart();

        // テキスト 1P/2P
        if (Id == 1010 || Id == 1011) TextOperatorStart();

        // テキスト キャラ解説
        if (Id == 1020 || Id == 1021) TextCharacterStart();

        // テキスト キャラギャラリー
        if (Id == 1090) TextCharaGalleryStart();

        // テキスト knowledge
        if (Id == 440) KnowledgeStart();

        if (Id == 450) KnowledgeWindowStart();

        if (Id == 1100 || Id == 1101) TextKnowledgeStart();

        // テキスト キャラクター ハイスコア
        if (Id == 1200) TextExpCharacterSelectStart();

        // テキスト リーグ スコア ハイスコア
        if (Id == 1201) TextExpLeagueMainStart();
    }

    // 変数
    public int Id;
    /// <summary>
    /// Second inspector value used by the league face, check-mark and crown roles as the slot or
    /// character number the object stands for; other roles ignore it.
    /// </summary>
    public int IdIcon;

    /// <summary>
    /// Source of all per-frame state this class reacts to: Page, PageChange, PageChangeDirection,
    /// the cursor indices Item0p and Item1p, and their change counters.
    /// </summary>
    private MenuManager MenuManager;
    /// <summary>
    /// Role-specific sub-index set in Start, usually Id % 10 (Id % 2 for knowledge text); depending
    /// on the role it means player side, sound trigger, decoration layer or landscape variant.
    /// </summary>
    private int Side;
    /// <summary>
    /// Recomputed at the top of each Update handler: true when the current page is one on which
    /// this object should appear. The fade helpers compare it with IsShown to decide between fading
    /// in, fading out, holding or staying hidden.
    /// </summary>
    private bool IsPage;
    /// <summary>
    /// Updated only when PageChange equals 16, so it remembers whether the object belonged to the
    /// last fully shown page. During the next transition this tells the helpers whether there is
    /// anything to fade out. The two loading roles start it as true.
    /// </summary>
    private bool IsShown;
    /// <summary>
    /// True only for the gallery reflection (last digit 6); that object is always drawn as a black
    /// silhouette, squashed to a quarter of its height and flipped.
    /// </summary>
    private bool IsShadow;
    private Text Text;
    private Image Image;
    /// <summary>
    /// Public, but every role that uses sprites replaces it in Start with an array loaded from
    /// Resources, so values assigned in the inspector are discarded for those roles.
    /// </summary>
    public Sprite[] Sprite;
    /// <summary>
    /// sizeDelta captured in Start, before any animation touches it; the Vector2 converts to a
    /// Vector3 with z 0. All grow and shrink effects scale from this value, so it must be read
    /// before the first Update changes the size.
    /// </summary>
    private Vector3 DefaultScale;
    /// <summary>
    /// anchoredPosition captured in Start; cursors, balloons, the gauge and character text offset
    /// from it every frame instead of adding to their current position, so offsets never
    /// accumulate.
    /// </summary>
    private Vector3 DefaultPosition;
    public AudioClip[] AudioClip;
    /// <summary>
    /// Public, but each audio role overwrites it in Start with the AudioSource on the same
    /// GameObject, so that component must exist.
    /// </summary>
    public AudioSource AudioSource;
    private RectTransform RectTransform;
    /// <summary>
    /// Index 0–7 of the clip the track preview last started; compared with the cursor so the clip
    /// restarts only when the selected track changes.
    /// </summary>
    private int PlayingTrack;
    /// <summary>
    /// Makes a page's music start once per visit: set when Play is called, cleared when a different
    /// page has fully settled.
    /// </summary>
    private bool IsPlayed;
    /// <summary>
    /// Whether the gallery entry under the cursor is still locked; recomputed only while the
    /// gallery page is current, so a fading-out figure keeps its last state.
    /// </summary>
    private bool IsLocked;
    /// <summary>
    /// Whole text asset loaded once in Start; the gallery and middle text roles split it by line
    /// every frame they need it.
    /// </summary>
    private string loadedText;

    /// <summary>
    /// One profile per character, split by newline in Start; entries may contain "&lt;br&gt;",
    /// which the update turns into real line breaks.
    /// </summary>
    private string[] CharacterProfile;
    /// <summary>
    /// Twenty-four strings in question-and-answer pairs. TextKnowledgeUpdate reads pair LeagueStage
    /// - 1, using the first twelve entries for the Normal league and the last twelve for Hard, so
    /// LeagueStage 1 to 6 covers each half exactly.
    /// </summary>
    private string[] Knowledges = { "対戦中にEASY、NORMAL、HARD……って出てきますけど、\nあれなんなんですか？", "それは「楽譜の難しさ」だな。\n対戦が始まったときは、ふたりとも「EASY」。\nそれぞれの腕前に合った難しさに、自動的に変わっていくよ。\nフリーファイトでは、難しさを固定することもできるぞ。", "自分と相手で、音符の数が違うんですけど？", "心配はいらないよ。\n配置されている音符の数によって、\n「1回の攻撃で押し込める距離」が変わるのさ。\n音符が少ないときは、1回の攻撃で長い距離を押し込めるよ。", "技が違うと、押し込める距離も違いますか？", "技によって違うのは、繰り出した時に流れる音色だけだ。\nあと、音符がないときに技を繰り出しても大丈夫だから、\n自由なタイミングで、自由な音色を流してみてほしいな。", "対戦を中断したいときはどうしたらいいですか？", "キーコンフィグで「中断」に割り当てたキーを押すんだ。\n対戦を最初からやり直したり、メニューに戻ることもできるぞ。\n……プレイヤー同士の対戦では、むやみに押さないようにね。", "攻撃したのに押し込めないときや、\n攻撃されたのに押し込まれないときがありますが？", "戦いの舞台には、末端があるのさ。\n末端よりも奥に相手を押し込むことはできないし、\n末端より手前に自分が押し込まれることもない。", "一緒に対戦する相手が、周りにいないんですけど……。", "家族や友達など、身の回りの人をどんどん誘ってみよう。\nAI対戦とは別次元の楽しさが味わえるはずだよ。\nPFをきっかけにして、ゲーム仲間を増やしてくれたら嬉しいな。", "他にも何か教えてください！", "自分のフレーズの間に表示される数字は、\nそのフレーズに押し込んだ距離を、100点満点で表している。\nフレーズの最後に「100.0」になったなら、\nそのフレーズのプレイは完璧だったということさ。", "他にも何か教えてください！", "レベルが変化する条件を教えておこうかな。\nEASYの時は、60.1以上で昇格。\nNORMALの時は、95.0以上で昇格、60.0以下で降格。\nHARDの時は、94.9以下で降格だ。", "他にも何か教えてください！", "音色が鳴っているうちに次の技を出すと、\nそれまで鳴っていた音色は「キャンセル」されて消えるんだ。\n長い音色をキャンセルすると、いつもと違って聞こえるよ。\nぜひ色々試してみてくれ。", "他にも何か教えてください！", "大人数で遊ぶときは、芸術点を競ってみてはどうだろう。\n対戦そのものの勝敗ではなく、\n「どちらの演奏が盛り上がったか」で勝敗を決めるのさ。", "他にも何か教えてください！", "勝敗がついたあと、\n楽譜の下に小さな数字が表示されるのに気付いたかな？\nこれは、それぞれのキャラクターが押し込んだ距離の「合計」だ。\nスコアを突き詰めたいとき、参考になるんじゃないかな。", "他にも何か教えてください！", "スタッフクレジットは、中断メニューからスキップできるよ。\nクレジット中のプレイは、ハイスコアの計算には含まれないから、\n急いでいるなら飛ばせばいい。\n……本当はゆっくり見て欲しいけどね。" };
    /// <summary>
    /// Nine key roles; the order matches the second index of GameSettings.KeyConfig and the cursor
    /// position on the key-binding pages, so reordering this array mislabels bindings.
    /// </summary>
    private string[] KeyRoles = { "技1と決定", "技2と取消", "技3", "技4", "中断", "上", "下", "左", "右" };
    /// <summary>
    /// Eight stage entries, each with a title line followed by a description, indexed directly by
    /// the StageGallery cursor (0–7).
    /// </summary>
    private string[] StageGuide = { "終電\nトーキョー島オクタマ地方に向かう最終電車。\n都心を出発して1時間以上、車内はガラガラだ。", "コンビニパーキング\nトーキョー島ニシタマ地方に建つ普通のコンビニの駐車場。\n街中でPF向きの手頃なスペースといったらここ。", "フォースブリッジ\nミヤコノ島ギオン地方の観光スポット。\n大きなオヤシロや雄大な山々を一望できる。", "アマツカゼ社\nトーキョー島ニシタマ地方に建つオヤシロ。\n伝統的な外見をした、Akira&Manuの活動拠点。", "エム美大\nトーキョー島ニシタマ地方に建つ大学。\nキャンパスに入って正面の、大きな図書館が印象的だ。", "出発ロビー\nトーキョー島ワンガン地方に建つ空港の出発ロビー。\n至近距離で見られる飛行機が旅の気分をかきたてる。", "タソガレロード\nトーキョー島ワンガン地方の空き地。\nワンガン地方は都市部でありつつ、こんな寂れた場所もある。", "戦場\nトーキョー島ワンガン地方にそびえる廃墟。\n「戦場」と呼ばれているが、本来の用途は誰も知らない。" };
    /// <summary>
    /// Indexed by (int)MenuManager.Page in TextPageUpdate, so the entries must stay in the same
    /// order as PageEnum; an empty string leaves the page label blank.
    /// </summary>
    private string[] PageName = { "", // タイトル
    "メインメニュー",

    // session
    "フリーファイト オペレーター選択",
    "フリーファイト キャラクター選択",
    "フリーファイト キャラクター選択 (2人前)",
    "フリーファイト トラック選択",
    "フリーファイト ルール設定",
    "リーグファイト ファイル選択",
    "リーグファイト リーグ選択",
    "", // リーグファイト緒戦
    "", // リーグファイト準備
    "", // リーグファイト対戦
    "", // リーグファイト結果
    "", // リーグファイト最終
    "", // リーグファイト結果
    "", // フリーファイト 対戦前
    "ジュークボックス",
    "キャラギャラリー",
    "", // キャラギャラリー 正面画像
    "キーコンフィグ",
    "キーコンフィグ 1P",
    "キーコンフィグ 2P",
    "キーコンフィグ 1P 完了",
    "キーコンフィグ 2P 完了",
    "キーコンフィグ 今の設定を確認",
    "オプション",
    "", // PFニュース 一覧確認
    "", // PFニュース 復元
    "", // PFニュース 前へ
    "", // PFニュース 次へ
    "", // PFニュース 復元銀
    "", // PFニュース 予備
    "", // PFニュース 予備
    "", // PFニュース 予備
    "PFニュース 受信の確認",
    "", // PFニュース 受信中
    "PFニュース", // PFニュース 受信実行
    "", // PFニュース 受信完了
    "PFニュースのバックナンバー", // PFニュース ログ
    "", // PFニュース 取得不可
    "", // リーグファイト 本戦途中
    "", // リーグファイト 最初から
    "", // チュートリアル途中
    "", // チュートリアル取得不可
    "", // チュートリアル最初から
    "", // チュートリアル 取得不可
    "", // チュートリアル 取得不可
    "", // チュートリアル 拒否
    "", // チュートリアル 完了
    "", // ツイート 確認
    "", // ツイート 実行
    "", // 予備
    "質問コーナー",
    "リーグファイト データ消去の確認",
    "", // リーグファイト 消去済み
    "", // リーグファイト 消去済み
    "", // リーグファイト 消去済み
    "製品版情報表示の確認",
    "", // 製品版情報表示済み
    "リプレイ再生の確認" // リプレイ再生確認
    };
    /// <summary>
    /// Eight character names indexed by character number 0–7, which is Item0p / 6 in the gallery
    /// and GameSettings.LeagueCharacter in league messages.
    /// </summary>
    private string[] characterNames = { "Rabis", "Eri", "Honoka", "Akira&Manu", "Zero", "Lisa", "Doctor", "65535" };
    /// <summary>
    /// Nine entries indexed by the select cursor itself. Position 4 is the random slot, so
    /// characters after it sit one place later here than in characterNames.
    /// </summary>
    private string[] names = { "今をときめくアイドルJK Rabis", "報われぬ天才ミュージシャン Eri", "古都育ちのお嬢様 Honoka", "不屈の波動使いコンビ Akira&Manu", "ランダム", "ポジティブ思考の美大生 Zero", "魅惑の航空アテンダント Lisa", "謎多き発明家JK Doctor", "兵器レベルのメイドロボ 65535" };
    /// <summary>
    /// Eight track titles; titles, composers and speeds are parallel arrays indexed by track
    /// number, which is Item0p % 8 on the track pages.
    /// </summary>
    private string[] titles = { "ぴょんぴょんドツキタイム", "WE ARE GROOVIO", "仄日", "blue hazy spring", "奇跡コントローラー", "こんにちはシルエッツ", "少女気取り", "アサガオ咲いた。" };
    private string[] composers = { "Mapleleaf a.k.a. 楓", "Mapleleaf a.k.a. 楓", "シロツバメ", "シロツバメ", "森川ナツミ", "森川ナツミ", "山猫", "山猫" };
    /// <summary>
    /// Number printed before the speed label in the track description; each value belongs to the
    /// title at the same index.
    /// </summary>
    private int[] speeds = { 170, 160, 120, 134, 156, 159, 120, 115 };

    /* メソッド */

    // 背景静止映像
    void BackStaticStart()
    {
        // Random.Range with int arguments excludes the upper bound, so one of the first six
        // landscape images (0–5) is picked once per Start and never changed afterwards.
        Image = gameObject.GetComponent<Image>();
        Sprite = new Sprite[1];
        Sprite[0] = Resources.Load<Sprite>("Sprite/LandscapeColor" + Random.Range(0, 6));
        Image.sprite = Sprite[0];
    }
    /// <summary>
    /// The static background needs no per-frame work; its sprite is fixed in Start and its
    /// visibility is left to whatever else controls the object.
    /// </summary>
    void BackStaticUpdate()
    {

    }

    // 左のテキスト
    void CommonTextLeftStart()
    {
        // These corner texts are white at the fixed alpha GameSettings.CommonAlpha[2]; their
        // Update handlers never change colour, so they stay visible through every page transition.
        Text = gameObject.GetComponent<Text>();
        Text.color = new Color(1, 1, 1, GameSettings.CommonAlpha[2]);
    }
    void CommonTextLeftUpdate()
    {
        // The network suffix is appended only after news has been received; otherwise it is empty,
        // so the line ends right after the build target.
        string networkState = string.Empty;
        if (GameSettings.NewsReceived) networkState = " Network OK";
        // Only the None and Trial build types write a line; any other BuildType leaves the text as
        // it was.
        if (GameSettings.BuildType == GameSettings.BuildTypeEnum.None)
        {
            Text.text = GameSettings.Version + " " + GameSettings.BuildTarget + networkState;
        }
        else if (GameSettings.BuildType == GameSettings.BuildTypeEnum.Trial)
        {
            Text.text = GameSettings.Version + " Trial " + GameSettings.BuildTarget + networkState;
        }
    }

    // 中央のテキスト
    void CommonTextCenterStart()
    {
        Text = gameObject.GetComponent<Text>();
        Text.color = new Color(1, 1, 1, GameSettings.CommonAlpha[2]);
    }
    void CommonTextCenterUpdate()
    {
        // Copies the display string MenuManager.TestFps prepares; no formatting happens here.
        Text.text = MenuManager.TestFps;
    }

    // 右のテキスト
    void CommonTextRightStart()
    {
        Text = gameObject.GetComponent<Text>();
        Text.color = new Color(1, 1, 1, GameSettings.CommonAlpha[2]);
    }
    void CommonTextRightUpdate()
    {
        // Splits Playtime (seconds) into hours, minutes and seconds, each padded to two digits.
        // For Playtime 3725: 3725 / 3600 = 1 hour, 3725 % 3600 = 125, 125 / 60 = 2 minutes, 125 %
        // 60 = 5 seconds, giving "Playtime 01 : 02 : 05". Hours wider than two digits are printed
        // in full.
        Text.text = "Playtime " + ((int)(GameSettings.Playtime / 3600)).ToString().PadLeft(2, '0') + " : " + ((int)(GameSettings.Playtime % 3600 / 60)).ToString().PadLeft(2, '0') + " : " + ((int)((GameSettings.Playtime % 3600) % 60)).ToString().PadLeft(2, '0');
    }

    // ローディングの背景
    void CommonLoadingBackStart()
    {
        // Starting as shown means that, until the first settled frame, a transition away from a
        // non-battle page takes the shrinking branch.
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        Image = gameObject.GetComponent<Image>();
        IsShown = true;
    }
    void CommonLoadingBackUpdate()
    {
        // The loading backdrop belongs only to LoadSceneBattle, so it appears while the battle
        // scene is being prepared and vanishes on every other page.
        if (MenuManager.Page == MenuManager.PageEnum.LoadSceneBattle) IsPage = true; else IsPage = false;

        if (IsPage && MenuManager.PageChange == 16) IsShown = true;
        if (!IsPage && MenuManager.PageChange == 16) IsShown = false;

        if (IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, 0); // 表示しない
        // Incoming half: the bar is fully opaque but grows in height by eighths. PageChange 8
        // gives 1/8 of the default height, 12 gives 5/8, 15 gives the full height; the width stays
        // at its default.
        if (IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) { Image.color = new Color(1, 1, 1, 1); RectTransform.sizeDelta = new Vector3(DefaultScale.x, DefaultScale.y * 1 / 8 * (MenuManager.PageChange - 7), 0); } // 段階的に表示
        // Outgoing half: the height shrinks by eighths, from the full default height at PageChange
        // 0 to 1/8 at 7, after which the branch for 8–15 hides it.
        if (!IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) { Image.color = new Color(1, 1, 1, 1); RectTransform.sizeDelta = new Vector3(DefaultScale.x, DefaultScale.y * 1 / 8 * (8 - MenuManager.PageChange), 0); } // 段階的に消える
        if (!IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, 0);

        // On the settled frame the default size is restored, so a transition that skipped values
        // still ends at full size.
        if (IsPage && MenuManager.PageChange == 16) { Image.color = new Color(1, 1, 1, 1); RectTransform.sizeDelta = DefaultScale; }
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // ローディングの記号
    void CommonLoadingSymbolStart()
    {
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        Image = gameObject.GetComponent<Image>();
        // The symbol shares the backdrop's timing but scales in both axes and fades its alpha, so
        // it zooms into place rather than sliding open.
        IsShown = true;
    }
    void CommonLoadingSymbolUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.LoadSceneBattle) IsPage = true; else IsPage = false;

        if (IsPage && MenuManager.PageChange == 16) IsShown = true;
        if (!IsPage && MenuManager.PageChange == 16) IsShown = false;

        if (IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, 0); // 表示しない
        // Incoming half: alpha rises by eighths while the size shrinks from (23 - PageChange)/8 of
        // default. PageChange 8 gives alpha 0.125 at 15/8 size; 15 gives alpha 1 at exactly the
        // default size.
        if (IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) { Image.color = new Color(1, 1, 1, 0.125f * (MenuManager.PageChange - 7)); RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (23 - MenuManager.PageChange), DefaultScale.y * 1 / 8 * (23 - MenuManager.PageChange), 0); } // 段階的に表示
        // Outgoing half: alpha falls from 1 at PageChange 0 to 0.125 at 7 while the size grows
        // from default to 15/8, so the symbol swells as it fades.
        if (!IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) { Image.color = new Color(1, 1, 1, 0.125f * (8 - MenuManager.PageChange)); RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (8 + MenuManager.PageChange), DefaultScale.y * 1 / 8 * (8 + MenuManager.PageChange), 0); } // 段階的に消える
        if (!IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange == 16) { Image.color = new Color(1, 1, 1, 1); RectTransform.sizeDelta = DefaultScale; }
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // サウンドの制御 Title
    void AudioTitleStart()
    {
        // The title, main, session and track sound roles each use the AudioSource on their own
        // GameObject; only the track role swaps clips, the others play whatever clip the source
        // already holds.
        AudioSource = gameObject.GetComponent<AudioSource>();
    }
    void AudioTitleUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.Title) IsPage = true; else IsPage = false;

        // Volume must be set before the play check below so that a clip started on the first
        // incoming frame begins at the faded level instead of a stale volume.
        AudioCommon();

        // Clearing the flag only once another page has fully settled lets the music restart from
        // the beginning on the next visit, while a transition that returns to the same page keeps
        // it playing.
        if (!IsPage && MenuManager.PageChange == 16) IsPlayed = false;
        // Starts once per visit on the first incoming frame; AudioCommon has just set the volume
        // to 0.125 there, and it rises to 1 by PageChange 15.
        if (IsPage && MenuManager.PageChange >= 8 && !IsPlayed) { AudioSource.Play(); IsPlayed = true; }
    }

    // サウンドの制御 Main
    void AudioMainStart()
    {
        AudioSource = gameObject.GetComponent<AudioSource>();
    }
    void AudioMainUpdate()
    {
        // The main menu music covers every page in this list; moving between two listed pages
        // keeps IsPage and IsShown true, so AudioCommon holds the volume at 1 and the music
        // continues without restarting. A new menu page must be added here or the music fades out
        // on it.
        if (MenuManager.Page == MenuManager.PageEnum.Index ||
            MenuManager.Page == MenuManager.PageEnum.FreeOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo ||
            MenuManager.Page == MenuManager.PageEnum.FreeFinal ||
            MenuManager.Page == MenuManager.PageEnum.LeagueFileSelect ||
            MenuManager.Page == MenuManager.PageEnum.LeagueDifficultySelect ||
            MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.LeagueMain ||
            MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.TutorialOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.DataBoxIndex ||
            MenuManager.Page == MenuManager.PageEnum.CharaGallery ||
            MenuManager.Page == MenuManager.PageEnum.StageGallery ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigIndex ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfig1 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfig2 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish1 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish2 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigView ||
            MenuManager.Page == MenuManager.PageEnum.PreferenceIndex ||
            MenuManager.Page == MenuManager.PageEnum.PreferenceApply ||
            MenuManager.Page == MenuManager.PageEnum.LoadTry ||
            MenuManager.Page == MenuManager.PageEnum.LoadSucceed ||
            MenuManager.Page == MenuManager.PageEnum.LoadFailed ||
            MenuManager.Page == MenuManager.PageEnum.LoadNoFile ||
            MenuManager.Page == MenuManager.PageEnum.SaveTry ||
            MenuManager.Page == MenuManager.PageEnum.SaveSucceed ||
            MenuManager.Page == MenuManager.PageEnum.SaveFailed ||
            MenuManager.Page == MenuManager.PageEnum.TutorialConfirm ||
            MenuManager.Page == MenuManager.PageEnum.TutorialDenied ||
            MenuManager.Page == MenuManager.PageEnum.TutorialFinished ||
            MenuManager.Page == MenuManager.PageEnum.TweetConfirm ||
            MenuManager.Page == MenuManager.PageEnum.TweetTry ||
            MenuManager.Page == MenuManager.PageEnum.Achievement ||
            MenuManager.Page == MenuManager.PageEnum.PfKnowledge ||
            MenuManager.Page == MenuManager.PageEnum.LeagueDeleteConfirm ||
            MenuManager.Page == MenuManager.PageEnum.PreferenceReset ||
            MenuManager.Page == MenuManager.PageEnum.PurchaseConfirm ||
            MenuManager.Page == MenuManager.PageEnum.PurchaseTry ||
            MenuManager.Page == MenuManager.PageEnum.ReplayConfirm ||
            MenuManager.Page == MenuManager.PageEnum.NewsTry ||
            MenuManager.Page == MenuManager.PageEnum.NewsSucceed ||
            MenuManager.Page == MenuManager.PageEnum.NewsFailed ||
            MenuManager.Page == MenuManager.PageEnum.SessionOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.UpTry ||
            MenuManager.Page == MenuManager.PageEnum.UpSucceed ||
            MenuManager.Page == MenuManager.PageEnum.UpFailed ||
            MenuManager.Page == MenuManager.PageEnum.DlTry ||
            MenuManager.Page == MenuManager.PageEnum.DlSucceed ||
            MenuManager.Page == MenuManager.PageEnum.DlFailed ||
            MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm ||
            MenuManager.Page == MenuManager.PageEnum.NewsLog)
            IsPage = true;

        else IsPage = false;

        AudioCommon();

        // Pages in this list that also appear in AudioSessionUpdate's list (the news, up/download
        // and session operator pages) make both sources play at once.
        if (!IsPage && MenuManager.PageChange == 16) IsPlayed = false;
        if (IsPage && MenuManager.PageChange >= 8 && !IsPlayed) { AudioSource.Play(); IsPlayed = true; }
    }

    // サウンドの制御 Track
    void AudioTrackStart()
    {
        AudioSource = gameObject.GetComponent<AudioSource>();
        AudioClip = new AudioClip[8];
        // Clips 0–7 are loaded in track order, so clip index equals track number and matches the
        // titles array.
        for (int i = 0; i < 8; i++) AudioClip[i] = Resources.Load<AudioClip>("AudioClip/Track" + i);
    }
    void AudioTrackUpdate()
    {
        // The track preview belongs to both track selection pages and the jukebox.
        if (MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect ||
            MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect ||
            MenuManager.Page == MenuManager.PageEnum.JukeBox)
            IsPage = true;
        else IsPage = false;

        AudioCommon();

        if (!IsPage && MenuManager.PageChange == 16) IsPlayed = false;
        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Restarts only when nothing has played on this visit or the cursor's track number
            // differs from the playing one. Moving the cursor from 3 to 11 keeps 11 % 8 = 3, so
            // the same clip keeps playing; moving to 12 switches to clip 4 and restarts it.
            if (!IsPlayed || MenuManager.Item0p % 8 != PlayingTrack)
            {
                AudioSource.clip = AudioClip[MenuManager.Item0p % 8];
                PlayingTrack = MenuManager.Item0p % 8;
                AudioSource.Play();
                IsPlayed = true;
            }
        }
    }

    // サウンドの制御 Session
    void AudioSessionStart()
    {
        AudioSource = gameObject.GetComponent<AudioSource>();
    }
    void AudioSessionUpdate()
    {
        // These pages form the session and networking group; the same pages also appear in
        // AudioMainUpdate's list, so this source plays alongside the main music on them.
        if (MenuManager.Page == MenuManager.PageEnum.NewsTry ||
        MenuManager.Page == MenuManager.PageEnum.NewsSucceed ||
        MenuManager.Page == MenuManager.PageEnum.NewsFailed ||
        MenuManager.Page == MenuManager.PageEnum.SessionOperatorSelect ||
        MenuManager.Page == MenuManager.PageEnum.UpTry ||
        MenuManager.Page == MenuManager.PageEnum.UpSucceed ||
        MenuManager.Page == MenuManager.PageEnum.UpFailed ||
        MenuManager.Page == MenuManager.PageEnum.DlTry ||
        MenuManager.Page == MenuManager.PageEnum.DlSucceed ||
        MenuManager.Page == MenuManager.PageEnum.DlFailed ||
        MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm ||
        MenuManager.Page == MenuManager.PageEnum.NewsLog)
            IsPage = true;

        else IsPage = false;

        AudioCommon();

        if (!IsPage && MenuManager.PageChange == 16) IsPlayed = false;
        if (IsPage && MenuManager.PageChange >= 8 && !IsPlayed) { AudioSource.Play(); IsPlayed = true; }
    }

    // サウンドの制御 Menu
    void AudioMenuStart()
    {
        // Side comes from the last digit of Ids 320–327 and selects which trigger this AudioSource
        // answers below.
        Side = Id % 10;
        AudioSource = gameObject.GetComponent<AudioSource>();
        // Clip layout is character * 4 + motion for eight characters and four motions; slot 0 of
        // every character loads the same clip, so index 0 (used as the plain cursor sound) and
        // each character's slot 0 play identical audio.
        AudioClip = new AudioClip[32];
        for (int i = 0; i < 8; i++)
        {
            AudioClip[i * 4 + 0] = Resources.Load<AudioClip>("AudioClip/Character0Motion0");
            AudioClip[i * 4 + 1] = Resources.Load<AudioClip>("AudioClip/Character" + i + "Motion1");
            AudioClip[i * 4 + 2] = Resources.Load<AudioClip>("AudioClip/Character" + i + "Motion2");
            AudioClip[i * 4 + 3] = Resources.Load<AudioClip>("AudioClip/Character" + i + "Motion3");
        }
    }
    void AudioMenuUpdate()
    {
        // Side 0 fires on the frame player one's cursor-change counter reads 0. On character
        // selection it plays the hovered character's motion 3 clip; on the gallery it plays the
        // pose's clip when that character is unlocked; otherwise it plays clip 0.
        if (Side == 0 && MenuManager.Item0pChange == 0)
        {
            // On the three character selection pages the random slot (cursor 4) is excluded here
            // and falls through to the plain clip 0.
            if ((MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect && MenuManager.Item0p != 4)
            || (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo && MenuManager.Item0p != 4)
            || (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect && MenuManager.Item0p != 4))
            {
                // The cursor has a random slot at 4, so positions after it map to one character
                // lower. Cursor 2 plays 2*4+3 = clip 11; cursor 6 is character 5 and plays 5*4+3 =
                // clip 23. The gallery branch that follows uses Item0p / 6 as character and Item0p
                // % 6 - 2 as motion, so cursor 15 plays 2*4+1 = clip 9 when character 2 is cleared
                // on either difficulty.
                if (MenuManager.Item0p < 4) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[MenuManager.Item0p * 4 + 3]); }
                else if (MenuManager.Item0p > 4) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[(MenuManager.Item0p - 1) * 4 + 3]); }
            }
            else if (MenuManager.Page == MenuManager.PageEnum.CharaGallery && MenuManager.Item0p % 6 >= 2
                    && (GameSettings.LeagueCleared[0, MenuManager.Item0p / 6]) || MenuManager.Page == MenuManager.PageEnum.CharaGallery && MenuManager.Item0p % 6 >= 2 && (GameSettings.LeagueCleared[1, MenuManager.Item0p / 6]))
            { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[(MenuManager.Item0p / 6) * 4 + (MenuManager.Item0p % 6 - 2)]); }
            else { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[0]); }
        }
        // Side 1 repeats the character selection rule for player two's cursor and counter; it has
        // no gallery case.
        if (Side == 1 && MenuManager.Item1pChange == 0)
        {
            if ((MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect && MenuManager.Item1p != 4)
            || (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo && MenuManager.Item1p != 4)
            || (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect && MenuManager.Item1p != 4))
            {
                if (MenuManager.Item1p < 4) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[MenuManager.Item1p * 4 + 3]); }
                else if (MenuManager.Item1p > 4) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[(MenuManager.Item1p - 1) * 4 + 3]); }
            }
            else { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[0]); }
        }
        // Sides 2 and 3 react to entry changes. Confirming a character plays its motion 3 clip;
        // cancelling plays a random clip, with Random.Range(0, 8) picking a character and
        // Random.Range(1, 4) a motion 1–3, so the shared slot 0 is never chosen.
        if (Side == 2)
        {
            if (MenuManager.Entry0pChange == 0 && MenuManager.Entry0p)
            {
                if (MenuManager.Item0p < 4) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[MenuManager.Item0p * 4 + 3]); }
                else if (MenuManager.Item0p > 4) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[(MenuManager.Item0p - 1) * 4 + 3]); }
            }
            else if (MenuManager.Entry0pChange == 0 && !MenuManager.Entry0p) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[Random.Range(0, 8) * 4 + Random.Range(1, 4)]); }
        }
        if (Side == 3)
        {
            if (MenuManager.Entry1pChange == 0 && MenuManager.Entry1p)
            {
                if (MenuManager.Item1p < 4) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[MenuManager.Item1p * 4 + 3]); }
                else if (MenuManager.Item1p > 4) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[(MenuManager.Item1p - 1) * 4 + 3]); }
            }
            else if (MenuManager.Entry1pChange == 0 && !MenuManager.Entry1p) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[Random.Range(0, 8) * 4 + Random.Range(1, 4)]); }
        }
        // Side 4 plays a random motion clip on the first frame of any page transition, forwards or
        // backwards; both branches do the same.
        if (Side == 4)
        {
            if (MenuManager.PageChange == 0 && MenuManager.PageChangeDirection == 1) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[Random.Range(0, 8) * 4 + Random.Range(1, 4)]); }
            else if (MenuManager.PageChange == 0 && MenuManager.PageChangeDirection == -1) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[Random.Range(0, 8) * 4 + Random.Range(1, 4)]); }
        }
        // Sides 5 to 7 play a random clip on every frame the option flag or a player's colour flag
        // is set.
        if (Side == 5)
        {
            if (MenuManager.OptionChange) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[Random.Range(0, 8) * 4 + Random.Range(1, 4)]); }
        }
        if (Side == 6)
        {
            if (MenuManager.ColorChange0p) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[Random.Range(0, 8) * 4 + Random.Range(1, 4)]); }
        }
        if (Side == 7)
        {
            if (MenuManager.ColorChange1p) { AudioSource.Stop(); AudioSource.PlayOneShot(AudioClip[Random.Range(0, 8) * 4 + Random.Range(1, 4)]); }
        }
    }

    // サウンドの制御 Common
    void AudioCommon()
    {
        // Volume follows the same four visibility states as the image and text helpers. When the
        // object belonged to both the old and new page, the volume stays at 1 through the whole
        // transition, so music carries across. Incoming only: 0 during 0–7, then 0.125 at
        // PageChange 8 up to 1 at 15.
        if (IsPage && MenuManager.PageChange == 16) IsShown = true;
        if (!IsPage && MenuManager.PageChange == 16) IsShown = false;

        if (IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) AudioSource.volume = 0; // 聞こえない
        if (IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) AudioSource.volume = 0.125f * (MenuManager.PageChange - 7); // 徐々に聞こえる
        if (IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) AudioSource.volume = 1;
        if (IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) AudioSource.volume = 1;
        // Outgoing only: volume falls from 0.875 at PageChange 0 to 0 at 7 and stays 0 for the
        // incoming half.
        if (!IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) AudioSource.volume = 0.125f * (7 - MenuManager.PageChange); // 徐々に聞こえなくなる
        if (!IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) AudioSource.volume = 0;
        if (!IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) AudioSource.volume = 0;
        if (!IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) AudioSource.volume = 0;
    }

    // 画像の制御
    void ImageCommon(float MaxAlpha, bool IgnoreIsPageToIsPage = false)
    {
        // Latches IsShown on the settled frame, then sets alpha from PageChange and the four
        // combinations of IsPage and IsShown. Fading in uses MaxAlpha/8 * (PageChange - 7): with
        // MaxAlpha 0.5, PageChange 8 gives 0.0625 and 15 gives 0.5. The helper leaves the settled
        // frame alone, so callers set the settled colour themselves.
        if (IsPage && MenuManager.PageChange == 16) IsShown = true;
        if (!IsPage && MenuManager.PageChange == 16) IsShown = false;

        if (IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, 0); // 表示しない
        if (IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, MaxAlpha / 8 * (MenuManager.PageChange - 7)); // 徐々に表示

        // By default an object that belongs to both the old and new page dips out during 0–7 and
        // back in during 8–15, hiding the moment its content changes. Passing true keeps it at
        // MaxAlpha throughout; only the title decoration layer that spans all non-title pages uses
        // that.
        if (!IgnoreIsPageToIsPage)
        {
            if (IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, MaxAlpha / 8 * (7 - MenuManager.PageChange)); // 徐々に消える
            if (IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, MaxAlpha / 8 * (MenuManager.PageChange - 7));
        }
        else if (IgnoreIsPageToIsPage)
        {
            if (IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, MaxAlpha);
            if (IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, MaxAlpha);
        }

        // Outgoing only: alpha goes from 7/8 of MaxAlpha at PageChange 0 down to 0 at 7 and stays
        // 0 for 8–15.
        if (!IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, MaxAlpha / 8 * (7 - MenuManager.PageChange)); // 徐々に消える
        if (!IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, 0);
    }

    // テキストの制御
    void TextCommon(float MaxAlpha)
    {
        // Same fade rules as ImageCommon without the hold option, applied to the Text colour: a
        // text on both pages always dips out and back in. Each caller sets its settled colour
        // afterwards.
        if (IsPage && MenuManager.PageChange == 16) IsShown = true;
        if (!IsPage && MenuManager.PageChange == 16) IsShown = false;

        if (IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Text.color = new Color(1, 1, 1, 0); // 表示しない
        if (IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Text.color = new Color(1, 1, 1, MaxAlpha / 8 * (MenuManager.PageChange - 7)); // 徐々に表示
        if (IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Text.color = new Color(1, 1, 1, MaxAlpha / 8 * (7 - MenuManager.PageChange)); // 徐々に消える
        if (IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Text.color = new Color(1, 1, 1, MaxAlpha / 8 * (MenuManager.PageChange - 7));
        if (!IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Text.color = new Color(1, 1, 1, MaxAlpha / 8 * (7 - MenuManager.PageChange)); // 徐々に消える
        if (!IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Text.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Text.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Text.color = new Color(1, 1, 1, 0);
    }

    // カーソルの制御
    void CursorCommon(bool IsBottom)
    {
        // Animates a cursor bar by width and alpha during page transitions, then by the
        // cursor-change counter once settled. Callers must have stored DefaultScale and
        // DefaultPosition in Start because every size and position here is derived from them.
        if (IsPage && MenuManager.PageChange == 16) IsShown = true;
        if (!IsPage && MenuManager.PageChange == 16) IsShown = false;

        if (IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, 0); // 表示しない
        if (IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15)
        {
            // Backward transitions on top cursors run the width animation in reverse: the bar
            // starts at 15/8 of its width at PageChange 8 and narrows to the default by 15. Bottom
            // cursors always grow forward.
            if (MenuManager.PageChangeDirection == -1 && !IsBottom)
            {
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (23 - MenuManager.PageChange), DefaultScale.y, DefaultScale.z);
                Image.color = new Color(1, 1, 1, 0.125f * (MenuManager.PageChange - 7)); // 徐々に表示
            }
            else
            {
                // Forward growth: width (PageChange - 7)/8, so 1/8 of the default width at
                // PageChange 8 and full width at 15, with alpha rising alongside.
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (MenuManager.PageChange - 7), DefaultScale.y, DefaultScale.z);
                Image.color = new Color(1, 1, 1, 0.125f * (MenuManager.PageChange - 7)); // 徐々に表示
            }
        }
        // Outgoing half for a cursor on both pages: backward narrows to 0 by PageChange 7; forward
        // widens from 9/8 at PageChange 0 to 2 at 7 while fading out.
        if (IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7)
        {
            if (MenuManager.PageChangeDirection == -1 && !IsBottom)
            {
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (7 - MenuManager.PageChange), DefaultScale.y, DefaultScale.z);
                Image.color = new Color(1, 1, 1, 0.125f * (7 - MenuManager.PageChange)); // 徐々に消える
            }
            else
            {
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (8 + MenuManager.PageChange + 1), DefaultScale.y, DefaultScale.z);
                Image.color = new Color(1, 1, 1, 0.125f * (7 - MenuManager.PageChange)); // 徐々に消える
            }
        }
        if (IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15)
        {
            if (MenuManager.PageChangeDirection == -1 && !IsBottom)
            {
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (23 - MenuManager.PageChange), DefaultScale.y, DefaultScale.z);
                Image.color = new Color(1, 1, 1, 0.125f * (MenuManager.PageChange - 7)); // 徐々に表示
            }
            else
            {
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (MenuManager.PageChange - 7), DefaultScale.y, DefaultScale.z);
                Image.color = new Color(1, 1, 1, 0.125f * (MenuManager.PageChange - 7)); // 徐々に表示
            }
        }
        if (!IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7)
        {
            if (MenuManager.PageChangeDirection == -1 && !IsBottom)
            {
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (7 - MenuManager.PageChange), DefaultScale.y, DefaultScale.z);
                Image.color = new Color(1, 1, 1, 0.125f * (7 - MenuManager.PageChange)); // 徐々に消える
            }
            else
            {
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (8 + MenuManager.PageChange + 1), DefaultScale.y, DefaultScale.z);
                Image.color = new Color(1, 1, 1, 0.125f * (7 - MenuManager.PageChange)); // 徐々に消える
            }
        }
        if (!IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, 0); // 表示しない
        if (!IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) Image.color = new Color(1, 1, 1, 0);
        if (!IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15) Image.color = new Color(1, 1, 1, 0);

        // Once settled, a cursor move replays a short grow-in: the counter 0 to 7 gives width and
        // alpha (counter + 1)/8, and at 8 the bar is back at full size and opacity.
        if (IsPage && MenuManager.PageChange == 16)
        {
            if (MenuManager.Item0pChange != 8)
            {
                RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (MenuManager.Item0pChange + 1), DefaultScale.y, DefaultScale.z); // 範囲を狭める
                Image.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1)); // 徐々に表示
            }
            else
            {
                RectTransform.sizeDelta = DefaultScale;
                Image.color = new Color(1, 1, 1, 1);
            }
        }
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
        // Each row is 72 units below the previous one, so cursor 0 sits at the default position
        // and cursor 3 is 216 units lower. The move starts on the incoming half, so the bar is
        // already on the new row as it appears.
        if (IsPage && MenuManager.PageChange >= 8) RectTransform.anchoredPosition = new Vector3(DefaultPosition.x, DefaultPosition.y - MenuManager.Item0p * 72, DefaultPosition.z);
    }

    // ゲージの項目数
    int GaugeCount()
    {
        // Item totals for the gauge pages: 16 on track selection (eight tracks plus their FULL
        // forms), 8 on the jukebox and stage gallery, 48 in the character gallery (eight
        // characters with six poses each), and one per received news item in the news log; any
        // other page returns 0.
        if (MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect) return 16;
        if (MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect) return 16;
        if (MenuManager.Page == MenuManager.PageEnum.JukeBox) return 8;
        if (MenuManager.Page == MenuManager.PageEnum.CharaGallery) return 48;
        if (MenuManager.Page == MenuManager.PageEnum.StageGallery) return 8;
        if (MenuManager.Page == MenuManager.PageEnum.NewsLog) return GameSettings.NewsText.Length;
        return 0;
    }

    // ゲージを表示するページか
    bool IsGaugePage()
    {
        // The gauge text, frame and bar use this list to decide visibility, and ArrowUpdate
        // repeats it inline, so a new gauge page must be added in both places.
        return MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect ||
            MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect ||
            MenuManager.Page == MenuManager.PageEnum.JukeBox ||
            MenuManager.Page == MenuManager.PageEnum.CharaGallery ||
            MenuManager.Page == MenuManager.PageEnum.StageGallery ||
            MenuManager.Page == MenuManager.PageEnum.NewsLog;
    }

    // テキスト ゲージ 1 / __
    void TextTrackGaugeStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextTrackGaugeUpdate()
    {
        IsPage = IsGaugePage();

        TextCommon(1);

        // The settled colour overrides whatever TextCommon left, since TextCommon does not touch
        // the settled frame.
        if (IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Shows the one-based position and total, e.g. cursor 4 on the jukebox reads "5 / 8".
            Text.text = (MenuManager.Item0p + 1) + " / " + GaugeCount();
        }
    }

    // ゲージの枠
    void TrackGaugeFrameStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void TrackGaugeFrameUpdate()
    {
        IsPage = IsGaugePage();

        // The frame shares the gauge pages and fades at full strength; it has no content of its
        // own to update.
        ImageCommon(1f);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // ゲージ
    void TrackGaugeStart()
    {
        Image = gameObject.GetComponent<Image>();
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        DefaultPosition = RectTransform.anchoredPosition;
    }
    void TrackGaugeUpdate()
    {
        IsPage = IsGaugePage();

        ImageCommon(1f);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // The screen width of 1920 is divided evenly among the page's items and the bar is
            // moved to the selected slot: with 16 items each slot is 120 wide, so cursor 5 puts
            // the bar at x = 600. Height and the y and z position stay at their defaults.
            float width = 1920f / GaugeCount();
            RectTransform.sizeDelta = new Vector3(width, DefaultScale.y, DefaultScale.z);
            RectTransform.anchoredPosition = new Vector3(width * MenuManager.Item0p, DefaultPosition.y, DefaultPosition.z);
        }
    }

    // Press Any Key
    void PressAnyKeyStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void PressAnyKeyUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.Title) IsPage = true; else IsPage = false;

        ImageCommon(1f);

        // Blinks on the settled title page: 0.004166667 is close to 1/240, so alpha falls linearly
        // from 1 at TitleTime % 240 = 0 to about 0.004 at 239 and then jumps back. At TitleTime
        // 360, 360 % 240 = 120 and alpha is 0.5.
        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1 - 0.004166667f * (MenuManager.TitleTime % 240));
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // タイトル装飾
    void TitleSlideStart()
    {
        Image = gameObject.GetComponent<Image>();
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultPosition = RectTransform.anchoredPosition;
        // Ids 400, 401 and 402 become layers 0, 1 and 2 of the sliding title decoration.
        Side = Id % 10;
    }
    void TitleSlideUpdate()
    {
        // && binds tighter than ||, so this is three separate cases: layers 0 and 1 belong to the
        // title page, and layer 2 to every page except the title.
        if (Side == 0 && MenuManager.Page == MenuManager.PageEnum.Title || Side == 1 && MenuManager.Page == MenuManager.PageEnum.Title || Side == 2 && MenuManager.Page != MenuManager.PageEnum.Title)
            IsPage = true;
        else IsPage = false;

        // Each layer has its own peak alpha: layer 0 reaches 0.5, layer 1 is fully opaque, and
        // layer 2 stays at 1/64 through every transition between non-title pages, with its colour
        // forced to black while keeping the alpha the helper computed.
        if (Side == 0) ImageCommon(0.5f);
        else if (Side == 1) ImageCommon(1f);
        else if (Side == 2) { ImageCommon(0.015625f, true); Image.color = new Color(0, 0, 0, Image.color.a); }

        if (IsPage && MenuManager.PageChange == 16)
        {
            if (Side == 0) Image.color = new Color(1, 1, 1, 0.5f);
            else if (Side == 1) Image.color = new Color(1, 1, 1, 1);
            else if (Side == 2) Image.color = new Color(0, 0, 0, 0.015625f);
        }
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);

        // All layers slide left together as MenuManager.SlideTime grows; y and z are forced to 0
        // instead of the stored position, so these objects must be anchored with a y of 0.
        RectTransform.anchoredPosition = new Vector3(DefaultPosition.x - MenuManager.SlideTime, 0, 0);
    }

    // リーグマップ 画像
    void LeagueMapStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void LeagueMapUpdate()
    {
        // The league map, player face, opponent faces and win marks all belong only to the league
        // main page.
        if (MenuManager.Page == MenuManager.PageEnum.LeagueMain) IsPage = true; else IsPage = false;
        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        // The off-page colour is transparent black here instead of transparent white; both are
        // invisible.
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);
    }

    // リーグ プレイヤーの顔
    void LeagueFacePlayerStart()
    {
        Image = gameObject.GetComponent<Image>();
        Sprite = new Sprite[16];
        // Sprites 0–7 are the normal faces and 8–15 the alternate-colour set, so the player face
        // is LeagueCharacter or LeagueCharacter + 8.
        for (int i = 0; i < 8; i++)
        {
            Sprite[i] = Resources.Load<Sprite>("Sprite/Face" + i);
            Sprite[i + 8] = Resources.Load<Sprite>("Sprite/Face_" + i);
        }
    }
    void LeagueFacePlayerUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.LeagueMain) IsPage = true; else IsPage = false;
        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            if (!GameSettings.LeagueDifferentColor) Image.sprite = Sprite[GameSettings.LeagueCharacter];
            else if (GameSettings.LeagueDifferentColor) Image.sprite = Sprite[GameSettings.LeagueCharacter + 8];
        }
    }

    // リーグ AIの顔
    void LeagueFaceAiStart()
    {
        Image = gameObject.GetComponent<Image>();
        Sprite = new Sprite[9];
        for (int i = 0; i < 8; i++) Sprite[i] = Resources.Load<Sprite>("Sprite/Face" + i);
        Sprite[8] = Resources.Load<Sprite>("Sprite/FaceRand");
    }
    void LeagueFaceAiUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.LeagueMain) IsPage = true; else IsPage = false;
        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // IdIcon is the map slot. Slots up to the current stage show a real opponent; the
            // player's own character is skipped, so with LeagueCharacter 2 slots 0 and 1 show
            // faces 0 and 1, and slot 2 shows face 3. Slots beyond the stage show the placeholder
            // face at index 8.
            if (IdIcon <= GameSettings.LeagueStage)
            {
                if (IdIcon < GameSettings.LeagueCharacter) Image.sprite = Sprite[IdIcon];
                else Image.sprite = Sprite[IdIcon + 1];
            }
            else Image.sprite = Sprite[8];
        }
    }

    // リーグ 勝利済みの印
    void LeagueCheckStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void LeagueCheckUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.LeagueMain) IsPage = true; else IsPage = false;
        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

        // The win mark shows only for slots below LeagueStage, i.e. opponents already beaten; this
        // check runs after the fade and on any page, so later slots stay transparent at all times.
        if (IdIcon >= GameSettings.LeagueStage) Image.color = new Color(1, 1, 1, 0);
    }

    // リーグ王冠
    void FaceCrownStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void FaceCrownUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect) IsPage = true; else IsPage = false;
        ImageCommon(1f);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

        // The crown for character IdIcon appears only when that character has cleared the
        // currently selected difficulty; the first LeagueCleared row belongs to difficulty value 0
        // and the second to Hard.
        if (GameSettings.LeagueDifficulty == 0 && !GameSettings.LeagueCleared[0, IdIcon]) Image.color = new Color(1, 1, 1, 0);
        if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard && !GameSettings.LeagueCleared[1, IdIcon]) Image.color = new Color(1, 1, 1, 0);
    }

    // フリーファイト・ジュークボックス 画像
    void BackLandscapeFullStart()
    {
        // Id 80 (Side 0) is the coloured landscape and Id 81 (Side 1) the line drawing laid over
        // it.
        Side = Id % 10;
        Image = gameObject.GetComponent<Image>();

        // Side 0 loads eight coloured landscapes plus a night version at index 8, used for FULL
        // tracks.
        if (Side == 0)
        {
            Sprite = new Sprite[9];
            for (int i = 0; i < 8; i++) Sprite[i] = Resources.Load<Sprite>("Sprite/LandscapeColor" + i);
            Sprite[8] = Resources.Load<Sprite>("Sprite/LandscapeColorNight");
        }
        else if (Side == 1)
        {
            Sprite = new Sprite[8];
            for (int i = 0; i < 8; i++) Sprite[i] = Resources.Load<Sprite>("Sprite/LandscapeLine" + i);
        }
    }
    void BackLandscapeFullUpdate()
    {
        // Both landscape layers belong to the track selection page, the jukebox and the stage
        // gallery.
        if (MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect || MenuManager.Page == MenuManager.PageEnum.JukeBox || MenuManager.Page == MenuManager.PageEnum.StageGallery)
            IsPage = true; else IsPage = false;

        if (Side == 0)
        {
            ImageCommon(1f);

            if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
            if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

            // From the incoming half onward the coloured layer shows the night image for cursor 8
            // and above (the FULL versions on track selection) and otherwise the landscape for
            // Item0p % 8.
            if (IsPage && MenuManager.PageChange >= 8)
            {
                if (MenuManager.Page == MenuManager.PageEnum.LeagueMain && GameSettings.LeagueStage == 8)
                    Image.color = new Color(0, 0, 0, 0);

                else if (MenuManager.Item0p >= 8 && MenuManager.Page != MenuManager.PageEnum.StoicTrackSelect || MenuManager.Item0p % 16 >= 8 && MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect || MenuManager.Page == MenuManager.PageEnum.LeagueMain && GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard)
                    Image.sprite = Sprite[8];

                else if (MenuManager.Page == MenuManager.PageEnum.LeagueMain)
                {
                    if (GameSettings.LeagueStage < GameSettings.LeagueCharacter) Image.sprite = Sprite[GameSettings.LeagueStage];
                    else Image.sprite = Sprite[GameSettings.LeagueStage + 1];
                }
                else Image.sprite = Sprite[MenuManager.Item0p % 8];
            }
        }

        if (Side == 1)
        {
            // The line layer is drawn at half strength when the FULL length setting is active and
            // at full strength otherwise.
            if (GameSettings.Length == GameSettings.LengthEnum.full) ImageCommon(0.5f); // 背景線 FULL
            else ImageCommon(1f);

            // Once settled, the line layer is half transparent over the night image (cursor 8 or
            // more) and opaque otherwise, so the two layers stay in step.
            if (IsPage && MenuManager.PageChange == 16)
            {
                if (MenuManager.Item0p >= 8 && MenuManager.Page != MenuManager.PageEnum.StoicTrackSelect || MenuManager.Item0p % 16 >= 8 && MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect)
                    Image.color = new Color(1, 1, 1, 0.5f);
                else Image.color = new Color(1, 1, 1, 1);
            }
            if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);

            if (IsPage && MenuManager.PageChange >= 8)
            {
                if (MenuManager.Page == MenuManager.PageEnum.LeagueMain) Image.color = new Color(0, 0, 0, 0);
                else Image.sprite = Sprite[MenuManager.Item0p % 8];
            }
        }
    }

    // オペレーター 画像 背景
    void BackPatternFullStart()
    {
        Image = gameObject.GetComponent<Image>();
        // Layout: 0–7 normal patterns, 8–15 alternate-colour patterns, 16 and 17 the random-slot
        // pattern in each colour set.
        Sprite = new Sprite[18];
        for (int i = 0; i < 8; i++) Sprite[i] = Resources.Load<Sprite>("Sprite/PatternFull" + i);
        for (int i = 0; i < 8; i++) Sprite[i + 8] = Resources.Load<Sprite>("Sprite/PatternFullDc" + i);
        Sprite[16] = Resources.Load<Sprite>("Sprite/PatternFullRandom");
        Sprite[17] = Resources.Load<Sprite>("Sprite/PatternFullDcRandom");
    }
    void BackPatternFullUpdate()
    {
        // The full-width pattern sits behind the single-player character selections and the
        // gallery, always at half opacity.
        if (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect || MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect || MenuManager.Page == MenuManager.PageEnum.CharaGallery)
            IsPage = true; else IsPage = false;

        ImageCommon(0.5f);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0.5f);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Maps the select cursor to a pattern: positions below 4 index directly, 4 is the
            // random slot (16, or 17 in the alternate colours), and positions above 4 use the
            // index one lower. With alternate colours on, cursor 6 shows 6 - 1 + 8 = pattern 13.
            if (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect || MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect)
            {
                if (MenuManager.Item0p < 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p];
                else if (MenuManager.Item0p == 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
                else if (MenuManager.Item0p > 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p - 1];
                else if (MenuManager.Item0p < 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p + 8];
                else if (MenuManager.Item0p == 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[17];
                else if (MenuManager.Item0p > 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p - 1 + 8];
            }

            else if (MenuManager.Page == MenuManager.PageEnum.CharaGallery)
            {
                // In the gallery the cursor runs over six poses per character, so Item0p / 6 picks
                // the character's pattern: cursor 20 shows pattern 3 (or 11 in alternate colours).
                if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p / 6];
                else if (GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p / 6 + 8];
            }
        }
    }

    // オペレーター 画像
    void BackPatternHalfStart()
    {
        // Ids 60 and 61 are the half-screen patterns for player one and player two on the
        // free-fight selection pages.
        Side = Id % 10;
        Image = gameObject.GetComponent<Image>();
        Sprite = new Sprite[18];
        for (int i = 0; i < 8; i++) Sprite[i] = Resources.Load<Sprite>("Sprite/PatternHalf" + i);
        for (int i = 0; i < 8; i++) Sprite[i + 8] = Resources.Load<Sprite>("Sprite/PatternHalfDc" + i);
        Sprite[16] = Resources.Load<Sprite>("Sprite/PatternHalfRandom");
        Sprite[17] = Resources.Load<Sprite>("Sprite/PatternHalfDcRandom");
    }
    void BackPatternHalfUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect || MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo) IsPage = true; else IsPage = false;

        ImageCommon(0.5f);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0.5f);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Side 0 maps player one's cursor with player one's colour setting, Side 1 player
            // two's cursor with player two's setting, using the same random-slot shift as the full
            // pattern.
            if (Side == 0)
            {
                if (MenuManager.Item0p < 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p];
                else if (MenuManager.Item0p == 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
                else if (MenuManager.Item0p > 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p - 1];
                else if (MenuManager.Item0p < 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p + 8];
                else if (MenuManager.Item0p == 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[17];
                else if (MenuManager.Item0p > 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p - 1 + 8];
            }
            else if (Side == 1)
            {
                if (MenuManager.Item1p < 4 && GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item1p];
                else if (MenuManager.Item1p == 4 && GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
                else if (MenuManager.Item1p > 4 && GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item1p - 1];
                else if (MenuManager.Item1p < 4 && GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item1p + 8];
                else if (MenuManager.Item1p == 4 && GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[17];
                else if (MenuManager.Item1p > 4 && GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item1p - 1 + 8];
            }
        }
    }

    // キャラクター 立ち絵
    void PortraitFullStart()
    {
        Image = gameObject.GetComponent<Image>();
        // Layout: 0–7 normal portraits, 8–15 alternate-colour portraits, 16 the empty portrait
        // shown for the random slot in both colour sets.
        Sprite = new Sprite[17];
        for (int i = 0; i < 8; i++) Sprite[i] = Resources.Load<Sprite>("Sprite/PortraitFull" + i);
        for (int i = 0; i < 8; i++) Sprite[i + 8] = Resources.Load<Sprite>("Sprite/PortraitFullDc" + i);
        Sprite[16] = Resources.Load<Sprite>("Sprite/PortraitFullNothing");
    }
    void PortraitFullUpdate()
    {
        // The full portrait belongs to the league and single-player character selections and also
        // stays, dimmed, on the single-player track selection.
        if (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect || MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect || MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect)
            IsPage = true; else IsPage = false;

        // On track selection the portrait peaks at 0.25 alpha. The same cap is used when backing
        // out to character selection during the outgoing half and when entering the battle loading
        // page, so the fade-out starts from the dimmed level the portrait actually had.
        if (MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect || MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect && MenuManager.PageChangeDirection == -1 && MenuManager.PageChange <= 7 || MenuManager.Page == MenuManager.PageEnum.LoadSceneBattle)
            ImageCommon(0.25f);
        else ImageCommon(1f);

        if (IsPage && MenuManager.PageChange == 16) { if (MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect) Image.color = new Color(1, 1, 1, 0.25f); else Image.color = new Color(1, 1, 1, 1); }
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // On track selection the portrait is chosen by Item0p % 8 and uses the alternate set
            // when player two's colour mode is Auto; on the selection pages the cursor maps with
            // the random-slot shift, and cursor 4 shows the empty portrait.
            if (MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect)
            {
                if (GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.Auto) Image.sprite = Sprite[MenuManager.Item0p % 8 + 8];
                else Image.sprite = Sprite[(MenuManager.Item0p % 8)];
            }
            else if (MenuManager.Item0p < 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p];
            else if (MenuManager.Item0p == 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
            else if (MenuManager.Item0p > 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p - 1];

            else if (MenuManager.Item0p < 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p + 8];
            else if (MenuManager.Item0p == 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
            else if (MenuManager.Item0p > 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p - 1 + 8];
        }
    }

    // キャラクター 立ち絵
    void PortraitHalfStart()
    {
        // Ids 10 and 11 are the half portraits for player one and player two on the free-fight
        // selection pages.
        Side = Id % 10;
        Image = gameObject.GetComponent<Image>();
        Sprite = new Sprite[17];
        for (int i = 0; i < 8; i++) Sprite[i] = Resources.Load<Sprite>("Sprite/PortraitHalf" + i);
        for (int i = 0; i < 8; i++) Sprite[8 + i] = Resources.Load<Sprite>("Sprite/PortraitHalfDc" + i);
        Sprite[16] = Resources.Load<Sprite>("Sprite/PortraitHalfNothing");
    }
    void PortraitHalfUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect || MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo) IsPage = true; else IsPage = false;

        ImageCommon(1f);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(0, 0, 0, 0);

        // Same cursor-to-portrait mapping as the full portrait: direct below 4, empty portrait at
        // 4, one lower above 4, plus 8 for the alternate colours. Each side reads its own cursor
        // and colour setting.
        if (IsPage && MenuManager.PageChange >= 8)
        {
            if (Side == 0)
            {
                if (MenuManager.Item0p < 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p];
                else if (MenuManager.Item0p == 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
                else if (MenuManager.Item0p > 4 && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p - 1];
                else if (MenuManager.Item0p < 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p + 8];
                else if (MenuManager.Item0p == 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
                else if (MenuManager.Item0p > 4 && GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p - 1 + 8];
            }
            else if (Side == 1)
            {
                if (MenuManager.Item1p < 4 && GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item1p];
                else if (MenuManager.Item1p == 4 && GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
                else if (MenuManager.Item1p > 4 && GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item1p - 1];
                else if (MenuManager.Item1p < 4 && GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item1p + 8];
                else if (MenuManager.Item1p == 4 && GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[16];
                else if (MenuManager.Item1p > 4 && GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item1p - 1 + 8];
            }
        }
    }

    // 背景ドット
    void BackDotStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    /// <summary>
    /// The dot and dark backgrounds only keep a reference to their Image; nothing is animated per
    /// frame.
    /// </summary>
    void BackDotUpdate()
    {

    }

    // 背景暗色
    void BackDarkStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void BackDarkUpdate()
    {

    }

    // カーソル
    void CursorStart()
    {
        // The main list cursor stores its size and position before any animation so CursorCommon
        // can scale and move it relative to them.
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        DefaultPosition = RectTransform.anchoredPosition;
        Image = gameObject.GetComponent<Image>();
    }
    void CursorUpdate()
    {
        // These are the vertical list pages; TextGuideUpdate uses the same list, so the guide text
        // and cursor appear and disappear together.
        if (MenuManager.Page == MenuManager.PageEnum.Index ||
            MenuManager.Page == MenuManager.PageEnum.FreeOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.FreeFinal ||
            MenuManager.Page == MenuManager.PageEnum.LeagueDifficultySelect ||
            MenuManager.Page == MenuManager.PageEnum.SessionOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.DataBoxIndex ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigIndex ||
            MenuManager.Page == MenuManager.PageEnum.TutorialOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.PreferenceIndex)
            IsPage = true; else IsPage = false;
        CursorCommon(false);
    }

    // カーソル 内容物
    void CursorListStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void CursorListUpdate()
    {
        // The inner cursor image is forced fully transparent every frame, whatever page is shown.
        Image.color = new Color(0, 0, 0, 0);
    }

    // カーソル 下
    void CursorBottomStart()
    {
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        DefaultPosition = RectTransform.anchoredPosition;
        Image = gameObject.GetComponent<Image>();
    }
    void CursorBottomUpdate()
    {
        // Bottom single-button pages (confirmation results and notices); IsBottom true makes the
        // bar always grow from the same side.
        if (MenuManager.Page == MenuManager.PageEnum.LoadSucceed ||
            MenuManager.Page == MenuManager.PageEnum.SaveSucceed ||
            MenuManager.Page == MenuManager.PageEnum.NewsSucceed ||
            MenuManager.Page == MenuManager.PageEnum.UpSucceed ||
            MenuManager.Page == MenuManager.PageEnum.DlSucceed ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish1 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish2 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigView ||
            MenuManager.Page == MenuManager.PageEnum.TutorialDenied ||
            MenuManager.Page == MenuManager.PageEnum.TutorialFinished ||
            MenuManager.Page == MenuManager.PageEnum.PfKnowledge ||
            MenuManager.Page == MenuManager.PageEnum.Achievement)
            IsPage = true; else IsPage = false;
        CursorCommon(true);
    }

    // カーソル 下 選択肢
    void CursorBottomSelectStart()
    {
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        DefaultPosition = RectTransform.anchoredPosition;
        Image = gameObject.GetComponent<Image>();
    }
    void CursorBottomSelectUpdate()
    {
        // Bottom two-choice pages; the cursor steps 72 units per choice, following Item0p like the
        // other cursors.
        if (MenuManager.Page == MenuManager.PageEnum.LeagueFileSelect ||
            MenuManager.Page == MenuManager.PageEnum.LeagueMain ||
            MenuManager.Page == MenuManager.PageEnum.NewsFailed ||
            MenuManager.Page == MenuManager.PageEnum.UpFailed ||
            MenuManager.Page == MenuManager.PageEnum.DlFailed ||
            MenuManager.Page == MenuManager.PageEnum.TutorialConfirm ||
            MenuManager.Page == MenuManager.PageEnum.TweetConfirm ||
            MenuManager.Page == MenuManager.PageEnum.LeagueDeleteConfirm ||
            MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm ||
            MenuManager.Page == MenuManager.PageEnum.PurchaseConfirm ||
            MenuManager.Page == MenuManager.PageEnum.SaveFailed ||
            MenuManager.Page == MenuManager.PageEnum.ReplayConfirm)
            IsPage = true; else IsPage = false;

        CursorCommon(true);
    }

    // キャラクター リーグ画像 FULL
    void ArtGalleryCharacterStart()
    {
        Image = gameObject.GetComponent<Image>();
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        if (Id % 10 == 6) IsShadow = true;
        // Ninety-six sprites: eight characters with six poses each, then the same 48 in alternate
        // colours starting at index 48, so the gallery cursor (0–47) indexes a pose directly.
        Sprite = new Sprite[8 * 6 * 2];
        for (int i = 0; i < 8; i++)
        {
            Sprite[i * 6 + 0] = Resources.Load<Sprite>("Sprite/Character" + i + "Newtral");
            Sprite[i * 6 + 1] = Resources.Load<Sprite>("Sprite/Character" + i + "Damage");
            Sprite[i * 6 + 2] = Resources.Load<Sprite>("Sprite/Character" + i + "Motion1");
            Sprite[i * 6 + 3] = Resources.Load<Sprite>("Sprite/Character" + i + "Motion2");
            Sprite[i * 6 + 4] = Resources.Load<Sprite>("Sprite/Character" + i + "Motion3");
            Sprite[i * 6 + 5] = Resources.Load<Sprite>("Sprite/Character" + i + "Motion4");
            Sprite[i * 6 + 48] = Resources.Load<Sprite>("Sprite/Character" + i + "_Newtral");
            Sprite[i * 6 + 1 + 48] = Resources.Load<Sprite>("Sprite/Character" + i + "_Damage");
            Sprite[i * 6 + 2 + 48] = Resources.Load<Sprite>("Sprite/Character" + i + "_Motion1");
            Sprite[i * 6 + 3 + 48] = Resources.Load<Sprite>("Sprite/Character" + i + "_Motion2");
            Sprite[i * 6 + 4 + 48] = Resources.Load<Sprite>("Sprite/Character" + i + "_Motion3");
            Sprite[i * 6 + 5 + 48] = Resources.Load<Sprite>("Sprite/Character" + i + "_Motion4");
        }
    }
    void ArtGalleryCharacterUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.CharaGallery) IsPage = true; else IsPage = false;

        // Only the main figure decides the lock state, and only while the gallery is current: a
        // character is locked until its league is cleared on at least one difficulty.
        if (!IsShadow && IsPage)
        {
            if ((!GameSettings.LeagueCleared[0, MenuManager.Item0p / 6] && !GameSettings.LeagueCleared[1, MenuManager.Item0p / 6])) IsLocked = true;
            else IsLocked = false;
        }

        // Locked figures and the reflection are drawn as black silhouettes at the common alpha;
        // unlocked figures fade normally to full opacity.
        if (!IsShadow && IsLocked) { ImageCommon(GameSettings.CommonAlpha[0]); Image.color = new Color(0, 0, 0, Image.color.a); }
        else if (!IsShadow) ImageCommon(1f);
        else { ImageCommon(GameSettings.CommonAlpha[0]); Image.color = new Color(0, 0, 0, Image.color.a); }

        if (IsPage && MenuManager.PageChange == 16)
        {
            if (!IsShadow && IsLocked)
            {
                // After a cursor move the figure re-fades in eighths: counter 0 gives 1/8 of the
                // target alpha, 7 gives the full target, and 8 holds it.
                if (MenuManager.Item0pChange != 8) Image.color = new Color(0, 0, 0, GameSettings.CommonAlpha[0] / 8 * (MenuManager.Item0pChange + 1));
                else Image.color = new Color(0, 0, 0, GameSettings.CommonAlpha[0]);
            }
            else if (!IsShadow)
            {
                if (MenuManager.Item0pChange != 8) Image.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1));
                else Image.color = new Color(1, 1, 1, 1);
            }
            else
            {
                if (MenuManager.Item0pChange != 8) Image.color = new Color(0, 0, 0, GameSettings.CommonAlpha[0] / 8 * (MenuManager.Item0pChange + 1));
                else Image.color = new Color(0, 0, 0, GameSettings.CommonAlpha[0]);
            }
        }
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // The sprite is picked from the cursor alone, so the pose sequence for character c
            // runs from c * 6 to c * 6 + 5; alternate colours add 48.
            if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None) Image.sprite = Sprite[MenuManager.Item0p];
            else Image.sprite = Sprite[(MenuManager.Item0p) + 48];
            // Resetting to the sprite's native size every frame is what keeps the squash below
            // from compounding frame after frame.
            Image.SetNativeSize();
            if (MenuManager.Item0pChange != 8)
            {
                // Squash-and-stretch after a cursor move: f starts at 0.1875 and halves once per
                // counter step. At counter 0 the figure is 1.1875 times as wide and 0.8125 times
                // as tall; at counter 2, f is 0.046875; at 8 the block is skipped and native size
                // remains.
                float f = 0.1875f;
                for (int i = 0; i < MenuManager.Item0pChange; i++) f = f + ((0 - f) / 2);
                RectTransform.sizeDelta = new Vector3(RectTransform.sizeDelta.x * (1 + f), RectTransform.sizeDelta.y * (1 - f), 0);
            }
            if (IsShadow)
            {
                // The reflection keeps the stretched width but only a quarter of the height, and a
                // y scale of -1 turns it upside down below the figure.
                RectTransform.sizeDelta = new Vector3(RectTransform.sizeDelta.x, RectTransform.sizeDelta.y * 0.25f, DefaultScale.z);
                RectTransform.localScale = new Vector3(RectTransform.localScale.x, -1, RectTransform.localScale.z);
            }
        }
    }

    // タイトルロゴ
    void TitleLogoStart()
    {
        Image = gameObject.GetComponent<Image>();
        RectTransform = gameObject.GetComponent<RectTransform>();
        // The logo scales from its stored size during transitions, so the size must be captured
        // before the first Update changes it.
        DefaultScale = RectTransform.sizeDelta;
    }
    void TitleLogoUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.Title) IsPage = true; else IsPage = false;

        ImageCommon(1);

        if (IsPage && !IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (MenuManager.PageChange - 7), DefaultScale.y * 1 / 8 * (MenuManager.PageChange - 7), DefaultScale.z); // 徐々に拡大表示

        if (IsPage && !IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15)
        {
            // Incoming: forward transitions grow the logo from 1/8 of its size at PageChange 8 to
            // full at 15; backward transitions shrink it from 15/8 to full over the same frames.
            if (MenuManager.PageChangeDirection == 1) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (MenuManager.PageChange - 7), DefaultScale.y * 1 / 8 * (MenuManager.PageChange - 7), DefaultScale.z); // 徐々に縮小表示
            if (MenuManager.PageChangeDirection == -1) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (23 - MenuManager.PageChange), DefaultScale.y * 1 / 8 * (23 - MenuManager.PageChange), DefaultScale.z);
        }
        if (IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7)
        {
            // Title on both pages: forward transitions grow from 9/8 at PageChange 0 to 2 at 7,
            // backward transitions shrink to nothing by 7, before the incoming half resizes it.
            if (MenuManager.PageChangeDirection == 1) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (8 + MenuManager.PageChange + 1), DefaultScale.y * 1 / 8 * (8 + MenuManager.PageChange + 1), DefaultScale.z);
            if (MenuManager.PageChangeDirection == -1) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (7 - MenuManager.PageChange), DefaultScale.y * 1 / 8 * (7 - MenuManager.PageChange), DefaultScale.z);
        }
        if (IsPage && IsShown && MenuManager.PageChange >= 8 && MenuManager.PageChange <= 15)
        {
            if (MenuManager.PageChangeDirection == 1) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (MenuManager.PageChange - 7), DefaultScale.y * 1 / 8 * (MenuManager.PageChange - 7), DefaultScale.z);
            if (MenuManager.PageChangeDirection == -1) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (23 - MenuManager.PageChange), DefaultScale.y * 1 / 8 * (23 - MenuManager.PageChange), DefaultScale.z);
        }

        if (!IsPage && IsShown && MenuManager.PageChange >= 0 && MenuManager.PageChange <= 7)
        {
            // Leaving the title: forward widens the logo to double size as it fades, backward
            // collapses it to zero.
            if (MenuManager.PageChangeDirection == 1) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (8 + MenuManager.PageChange + 1), DefaultScale.y * 1 / 8 * (8 + MenuManager.PageChange + 1), DefaultScale.z); // 徐々に縮小表示
            if (MenuManager.PageChangeDirection == -1) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (7 - MenuManager.PageChange), DefaultScale.y * 1 / 8 * (7 - MenuManager.PageChange), DefaultScale.z);
        }

        // The settled frame restores the stored size on and off the title, so the next transition
        // always starts from the default.
        if (IsPage && MenuManager.PageChange == 16) { Image.color = new Color(1, 1, 1, 1); RectTransform.sizeDelta = DefaultScale; }
        if (!IsPage && MenuManager.PageChange == 16) { Image.color = new Color(1, 1, 1, 0); RectTransform.sizeDelta = DefaultScale; }
    }

    // トラック 矢印
    void ArrowStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void ArrowUpdate()
    {
        // The arrows appear on the same pages as the gauge and re-fade in eighths after each
        // cursor move, like the gauge text.
        if (MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect ||
            MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect ||
            MenuManager.Page == MenuManager.PageEnum.JukeBox ||
            MenuManager.Page == MenuManager.PageEnum.CharaGallery ||
            MenuManager.Page == MenuManager.PageEnum.StageGallery ||
            MenuManager.Page == MenuManager.PageEnum.NewsLog)
            IsPage = true; else IsPage = false;

        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16)
        {
            if (MenuManager.Item0pChange != 8) Image.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1));
            else Image.color = new Color(1, 1, 1, 1);
        }
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // 顔
    void FaceListStart()
    {
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        DefaultPosition = RectTransform.anchoredPosition;
        Image = gameObject.GetComponent<Image>();
    }
    void FaceListUpdate()
    {
        // The face strip and its icons belong to all four character selection pages and only fade;
        // their sprites are set elsewhere.
        if (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo ||
            MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect)
            IsPage = true; else IsPage = false;

        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // 顔アイコン
    void FaceIconStart()
    {
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        DefaultPosition = RectTransform.anchoredPosition;
        Image = gameObject.GetComponent<Image>();
    }
    void FaceIconUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo ||
            MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect)
            IsPage = true; else IsPage = false;

        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // リーグ ファイルアイコン
    void FaceListLeagueStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void FaceListLeagueUpdate()
    {
        // The file icon belongs only to the league main page and simply fades with it.
        if (MenuManager.Page == MenuManager.PageEnum.LeagueMain) IsPage = true; else IsPage = false;

        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // 吹き出し
    void BalloonStart()
    {
        // Ids 220 and 221 become the player one (Side 0) and player two (Side 1) balloons; the
        // three loaded sprites match the operator types listed in the comment below.
        Side = Id % 10;
        Image = gameObject.GetComponent<Image>();
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultScale = RectTransform.sizeDelta;
        DefaultPosition = RectTransform.anchoredPosition;
        Sprite = new Sprite[3];
        for (int i = 0; i < 3; i++) Sprite[i] = Resources.Load<Sprite>("Sprite/Balloon" + i);
    }
    void BalloonUpdate()
    {
        // Side 0 appears on all four character selection pages; Side 1 only on the two free-fight
        // ones.
        if (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect ||
            (MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect && Side == 0) ||
            (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect && Side == 0) || MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo)
            IsPage = true; else IsPage = false;

        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);

        // Sprite 0, 1 and 2 follow the operator setting for this side. player0 gets
        // sprite 0, player1 sprite 1 and ai sprite 2.
        if (IsPage && MenuManager.PageChange >= 8)
        {
            if (GameSettings.Operator[Side] == GameSettings.OperatorEnum.player0) Image.sprite = Sprite[0];
            else if (GameSettings.Operator[Side] == GameSettings.OperatorEnum.player1) Image.sprite = Sprite[1];
            else if (GameSettings.Operator[Side] == GameSettings.OperatorEnum.ai) Image.sprite = Sprite[2];

            // After each cursor move the balloon pops from 1/8 of its size (counter 0) to full
            // size; at counter 8 it stays at the stored size.
            if (Side == 0 && MenuManager.Item0pChange != 8) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (MenuManager.Item0pChange + 1), DefaultScale.y * 1 / 8 * (MenuManager.Item0pChange + 1), DefaultScale.z);
            else if (Side == 1 && MenuManager.Item1pChange != 8) RectTransform.sizeDelta = new Vector3(DefaultScale.x * 1 / 8 * (MenuManager.Item1pChange + 1), DefaultScale.y * 1 / 8 * (MenuManager.Item1pChange + 1), DefaultScale.z);
            else  RectTransform.sizeDelta = DefaultScale;

            // Balloons step 156 units per cursor position, so cursor 3 sits 468 to the right. On
            // league selection the balloon rises 48 to clear the crown when the hovered character
            // has cleared the current difficulty; cursors below 3 check their own index and
            // cursors above 5 check index minus one. Elsewhere it rises 84 when both players hover
            // the same slot, so the two balloons do not overlap.
            if (Side == 0)
            {
                // リーグ <3 または >=6
                if (MenuManager.Item0p < 3 && MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect && GameSettings.LeagueCleared[(int)GameSettings.LeagueDifficulty, MenuManager.Item0p])
                    RectTransform.anchoredPosition = new Vector3(DefaultPosition.x + MenuManager.Item0p * 156, DefaultPosition.y + 48, DefaultPosition.z);
                else if (MenuManager.Item0p > 5 && MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect && GameSettings.LeagueCleared[(int)GameSettings.LeagueDifficulty, MenuManager.Item0p - 1])
                    RectTransform.anchoredPosition = new Vector3(DefaultPosition.x + MenuManager.Item0p * 156, DefaultPosition.y + 48, DefaultPosition.z);

                // 他 リーグ=4
                else if (MenuManager.Page != MenuManager.PageEnum.LeagueCharacterSelect && MenuManager.Page != MenuManager.PageEnum.StoicCharacterSelect && MenuManager.Item0p == MenuManager.Item1p)
                    RectTransform.anchoredPosition = new Vector3(DefaultPosition.x + MenuManager.Item0p * 156, DefaultPosition.y + 84, DefaultPosition.z); //位置をずらす

                else RectTransform.anchoredPosition = new Vector3(DefaultPosition.x + MenuManager.Item0p * 156, DefaultPosition.y, DefaultPosition.z);
            }
            else if (Side == 1)
                RectTransform.anchoredPosition = new Vector3(DefaultPosition.x + MenuManager.Item1p * 156, DefaultPosition.y, DefaultPosition.z);
        }
    }

    // KnowledgeWindow
    void KnowledgeWindowStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void KnowledgeWindowUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.PfKnowledge) IsPage = true; else IsPage = false;

        // The knowledge window backdrop is kept at a quarter opacity, both while fading and when
        // settled.
        ImageCommon(0.25f);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0.25f);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // Knowledge
    void KnowledgeStart()
    {
        Image = gameObject.GetComponent<Image>();
    }
    void KnowledgeUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.PfKnowledge) IsPage = true; else IsPage = false;

        ImageCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Image.color = new Color(1, 1, 1, 0);
    }

    // KnowledgeText
    void TextKnowledgeStart()
    {
        Text = gameObject.GetComponent<Text>();
        // Id % 2 splits the two text boxes: Id 1100 shows the question and Id 1101 the answer of
        // the same pair.
        Side = Id % 2;
    }
    void TextKnowledgeUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.PfKnowledge) IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Picks the pair for the stage just reached: index 2 * (LeagueStage - 1) + Side, plus
            // 12 on Hard. On Hard at stage 3 the answer box reads entry 2*2 + 1 + 12 = 17. Any
            // other difficulty leaves the text unchanged.
            if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal)
                Text.text = Knowledges[(2 * (GameSettings.LeagueStage - 1)) + Side];
            else if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard)
                Text.text = Knowledges[(2 * (GameSettings.LeagueStage - 1)) + Side + 12];
        }
    }

    // テキスト 左上
    void TextTopLeftStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextTopLeftUpdate()
    {
        // The top-left block is the vertical list on menu pages and also the 1P column on the key
        // binding summaries; each label below is written one item per line so the lines line up
        // with the cursor rows.
        if (MenuManager.Page == MenuManager.PageEnum.Index ||
            MenuManager.Page == MenuManager.PageEnum.FreeOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.FreeFinal ||
            MenuManager.Page == MenuManager.PageEnum.LeagueDifficultySelect ||
            MenuManager.Page == MenuManager.PageEnum.SessionOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigIndex ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish1 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish2 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigView ||
            MenuManager.Page == MenuManager.PageEnum.DataBoxIndex ||
            MenuManager.Page == MenuManager.PageEnum.TutorialOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.PreferenceIndex ||
            MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect)
            IsPage = true; else IsPage = false;

        TextCommon(1);
        if (IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            if (MenuManager.Page == MenuManager.PageEnum.Title)
            {
                Text.text = "title画面";
            }

            if (MenuManager.Page == MenuManager.PageEnum.Index)
            {
                Text.text = "リーグファイト\nフリーファイト\nキャラギャラリー\nジュークボックス\nPFニュース\nオプション";
            }

            if (MenuManager.Page == MenuManager.PageEnum.FreeOperatorSelect)
            {
                Text.text = "1P VS 2P\n1P VS AI\nAI VS 1P\nAI VS AI";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LeagueFileSelect)
            {
                Text.text = "続きから\n最初から";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LeagueDifficultySelect)
            {
                Text.text = "ベーシックリーグ\nスペシャルリーグ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.SessionOperatorSelect)
            {
                Text.text = "1P VS RP\nRP VS 1P\nRP VS RP";
            }

            if (MenuManager.Page == MenuManager.PageEnum.KeyConfigIndex)
            {
                Text.text = "1Pの設定を変更\n2Pの設定を変更\n今の設定を確認";
            }

            if (MenuManager.Page == MenuManager.PageEnum.DataBoxIndex)
            {
                Text.text = "ジュークボックス\nキャラギャラリー\nチュートリアル\nPFニュース";
            }

            if (MenuManager.Page == MenuManager.PageEnum.TutorialOperatorSelect)
            {
                Text.text = "2人で練習\n1人で練習";
            }

            if (MenuManager.Page == MenuManager.PageEnum.FreeFinal)
            {
                string[] levelChanges = new string[] { "自動", "ずっとEASY", "ずっとNORMAL", "ずっとHARD" };
                string[] aiBehaviours = new string[] { "ランダム", "ずっと技1", "ずっと技2", "ずっと技3", "ずっと技4" };
                // With no AI operator only the start line and the two level-change settings are
                // listed; with an AI on either side the AI strength and behaviour lines are added.
                // Strength is shown as 9 - AiSkill, so AiSkill 2 reads 7.
                if (GameSettings.Operator[0] != GameSettings.OperatorEnum.ai && GameSettings.Operator[1] != GameSettings.OperatorEnum.ai)
                { Text.text = "超OK\nレベルの変化(先攻) : " + levelChanges[(int)GameSettings.LevelChange[0]] + "\nレベルの変化(後攻) : " + levelChanges[(int)GameSettings.LevelChange[1]]; }
                else
                { Text.text = "超OK\nレベルの変化(先攻) : " + levelChanges[(int)GameSettings.LevelChange[0]] + "\nレベルの変化(後攻) : " + levelChanges[(int)GameSettings.LevelChange[1]] + "\nAIの強さ : " + (9 - GameSettings.AiSkill) + "\nAIの行動 : " + aiBehaviours[(int)GameSettings.AiBehaviour]; }
            }

            if(MenuManager.Page==MenuManager.PageEnum.PreferenceIndex)
            {
                // Both labels are looked up by the enum's integer value, so the arrays must keep
                // the enum order: five window sizes and two window types.
                string[] windowSizes = new string[] { "640x360", "960x540", "1280x720", "1600x900", "1920x1080"};
                string[] windowTypes = new string[] { "ウインドウ", "フルスクリーン" };
                Text.text = "ウインドウサイズ : " + windowSizes[(int)GameSettings.WindowSize] + "\nウインドウタイプ : " + windowTypes[(int)GameSettings.WindowType] + "\nキーコンフィグ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.KeyConfigView)
            {
                // Lists player one's nine bindings by stored code: 0 is unset; 1–322 prints the
                // Unity KeyCode name; 350–509 is a gamepad button, with pad (code - 350) / 20 + 1
                // and button (code - 350) % 20, so 372 reads pad 2, button 2; 1000 and above is a
                // pad direction, with pad (code - 1000) / 100, so 1203 reads pad 2. Codes in the
                // gaps print nothing for that role.
                string str = "1P\n";
                for (int i = 0; i < 9; i++)
                {
                    if (GameSettings.KeyConfig[0, i] == 0)
                    { str = str + KeyRoles[i] + " 未設定\n"; }
                    else if (GameSettings.KeyConfig[0, i] >= 1 && GameSettings.KeyConfig[0, i] <= 322)
                    { str = str + KeyRoles[i] + " キーボードの" + (KeyCode)GameSettings.KeyConfig[0, i] + "\n"; }
                    else if (GameSettings.KeyConfig[0, i] >= 350 && GameSettings.KeyConfig[0, i] <= 509)
                    { str = str + KeyRoles[i] + " ゲームパッド" + ((GameSettings.KeyConfig[0, i] - 350) / 20 + 1) + "のボタン" + ((GameSettings.KeyConfig[0, i] - 350) % 20) + "\n"; }
                    else if (GameSettings.KeyConfig[0, i] >= 1000)
                    { str = str + KeyRoles[i] + " ゲームパッド" + (GameSettings.KeyConfig[0, i] - 1000) / 100 + "の方向\n"; }
                }
                Text.text = str;
            }

            if (MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish1)
            {
                // The confirmation after binding player one repeats the same decoding under a
                // heading instead of the 1P label.
                string str = "以下の通り設定しました。\n";
                for (int i = 0; i < 9; i++)
                {
                    if (GameSettings.KeyConfig[0, i] == 0)
                    { str = str + KeyRoles[i] + " 未設定\n"; }
                    else if (GameSettings.KeyConfig[0, i] >= 1 && GameSettings.KeyConfig[0, i] <= 322)
                    { str = str + KeyRoles[i] + " キーボードの" + (KeyCode)GameSettings.KeyConfig[0, i] + "\n"; }
                    else if (GameSettings.KeyConfig[0, i] >= 350 && GameSettings.KeyConfig[0, i] <= 509)
                    { str = str + KeyRoles[i] + " ゲームパッド" + ((GameSettings.KeyConfig[0, i] - 350) / 20 + 1) + "のボタン" + ((GameSettings.KeyConfig[0, i] - 350) % 20) + "\n"; }
                    else if (GameSettings.KeyConfig[0, i] >= 1000)
                    { str = str + KeyRoles[i] + " ゲームパッド" + (GameSettings.KeyConfig[0, i] - 1000) / 100 + "の方向\n"; }
                }
                Text.text = str;
            }

            if (MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish2)
            {
                // Same decoding for player two's bindings after they are changed.
                string str = "以下の通り設定しました。\n";
                for (int i = 0; i < 9; i++)
                {
                    if (GameSettings.KeyConfig[1, i] == 0)
                    { str = str + KeyRoles[i] + " 未設定\n"; }
                    else if (GameSettings.KeyConfig[1, i] >= 1 && GameSettings.KeyConfig[1, i] <= 322)
                    { str = str + KeyRoles[i] + " キーボードの" + (KeyCode)GameSettings.KeyConfig[1, i] + "\n"; }
                    else if (GameSettings.KeyConfig[1, i] >= 350 && GameSettings.KeyConfig[1, i] <= 509)
                    { str = str + KeyRoles[i] + " ゲームパッド" + ((GameSettings.KeyConfig[1, i] - 350) / 20 + 1) + "のボタン" + ((GameSettings.KeyConfig[1, i] - 350) % 20) + "\n"; }
                    else if (GameSettings.KeyConfig[1, i] >= 1000)
                    { str = str + KeyRoles[i] + " ゲームパッド" + (GameSettings.KeyConfig[1, i] - 1000) / 100 + "の方向\n"; }
                }
                Text.text = str;
            }
        }
    }

    // テキスト 右側
    void TextTopRightStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextTopRightUpdate()
    {

        // Only the binding summary uses the right-hand block; it holds the 2P column beside the 1P
        // column written by TextTopLeftUpdate.
        if (MenuManager.Page == MenuManager.PageEnum.KeyConfigView) IsPage = true; else IsPage = false;

        TextCommon(1);
        if (IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            if (MenuManager.Page == MenuManager.PageEnum.KeyConfigView)
            {
                string str = "2P\n";
                for (int i = 0; i < 9; i++)
                {
                    if (GameSettings.KeyConfig[1, i] == 0)
                    { str = str + KeyRoles[i] + " 未設定\n"; }
                    else if (GameSettings.KeyConfig[1, i] >= 1 && GameSettings.KeyConfig[1, i] <= 322)
                    { str = str + KeyRoles[i] + " キーボードの" + (KeyCode)GameSettings.KeyConfig[1, i] + "\n"; }
                    else if (GameSettings.KeyConfig[1, i] >= 350 && GameSettings.KeyConfig[1, i] <= 509)
                    { str = str + KeyRoles[i] + " ゲームパッド" + ((GameSettings.KeyConfig[1, i] - 350) / 20 + 1) + "のボタン" + ((GameSettings.KeyConfig[1, i] - 350) % 20) + "\n"; }
                    else if (GameSettings.KeyConfig[1, i] >= 1000)
                    { str = str + KeyRoles[i] + " ゲームパッド" + (GameSettings.KeyConfig[1, i] - 1000) / 100 + "の方向\n"; }
                }
                Text.text = str;
            }
        }
    }

    // テキスト キャラクターギャラリー
    void TextCharaGalleryStart()
    {
        Text = gameObject.GetComponent<Text>();
        // ArtsGuide is expected to hold one description per gallery item, line n for cursor n
        // (0–47).
        loadedText = Resources.Load<TextAsset>("TextAsset/ArtsGuide").text;
    }
    void TextCharaGalleryUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.CharaGallery) IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16)
        {
            if (MenuManager.Item0pChange <= 7) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1));
            else Text.color = new Color(1, 1, 1, 1);
        }
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Unlocked characters show the pose description; locked ones show an unlock hint
            // naming the character by Item0p / 6, with a different wording once the Hard league is
            // enabled.
            if (GameSettings.LeagueCleared[0, MenuManager.Item0p / 6] || GameSettings.LeagueCleared[1, MenuManager.Item0p / 6])
            {
                Text.text = loadedText.Split('\n')[MenuManager.Item0p];
            }
            else
            {
                if (!GameSettings.EnableLeagueHard)
                    Text.text = characterNames[MenuManager.Item0p / 6] + "でリーグファイトをクリアで解禁！";
                else
                    Text.text = characterNames[MenuManager.Item0p / 6] + "でリーグファイト(どちらでも)をクリアで解禁！";
            }
        }
    }

    // テキスト 対戦結果等
    void TextMiddleStart()
    {
        Text = gameObject.GetComponent<Text>();
        // TrackLength holds one comma-separated line per track; the first eight lines need integer
        // fields at positions 2, 3 and 4.
        loadedText = Resources.Load<TextAsset>("TextAsset/TrackLength").text;
    }
    void TextMiddleUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.LoadTry ||
            MenuManager.Page == MenuManager.PageEnum.LoadSucceed ||
            MenuManager.Page == MenuManager.PageEnum.LoadFailed ||
            MenuManager.Page == MenuManager.PageEnum.LoadNoFile ||
            MenuManager.Page == MenuManager.PageEnum.SaveTry ||
            MenuManager.Page == MenuManager.PageEnum.SaveSucceed ||
            MenuManager.Page == MenuManager.PageEnum.SaveFailed ||
            MenuManager.Page == MenuManager.PageEnum.NewsTry ||
            MenuManager.Page == MenuManager.PageEnum.NewsSucceed ||
            MenuManager.Page == MenuManager.PageEnum.NewsFailed ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfig1 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfig2 ||
            MenuManager.Page == MenuManager.PageEnum.TutorialConfirm ||
            MenuManager.Page == MenuManager.PageEnum.TutorialFinished ||
            MenuManager.Page == MenuManager.PageEnum.TutorialDenied ||
            MenuManager.Page == MenuManager.PageEnum.TweetConfirm ||
            MenuManager.Page == MenuManager.PageEnum.TweetTry ||
            MenuManager.Page == MenuManager.PageEnum.PreferenceApply ||
            MenuManager.Page == MenuManager.PageEnum.JukeBox ||
            MenuManager.Page == MenuManager.PageEnum.StageGallery ||
            MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect ||
            MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect ||
            MenuManager.Page == MenuManager.PageEnum.LeagueDeleteConfirm ||
            MenuManager.Page == MenuManager.PageEnum.LeagueFileSelect ||
            MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm ||
            MenuManager.Page == MenuManager.PageEnum.NewsLog ||
            MenuManager.Page == MenuManager.PageEnum.PreferenceReset ||
            MenuManager.Page == MenuManager.PageEnum.Achievement ||
            MenuManager.Page == MenuManager.PageEnum.PurchaseConfirm ||
            MenuManager.Page == MenuManager.PageEnum.PurchaseTry ||
            MenuManager.Page == MenuManager.PageEnum.ReplayConfirm)
            IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16)
        {
            // On cursor-driven pages the text re-fades in eighths after each move, like the
            // arrows; on message pages it is simply opaque once settled.
            if (
                MenuManager.Page == MenuManager.PageEnum.KeyConfig1 ||
                MenuManager.Page == MenuManager.PageEnum.KeyConfig2 ||
                MenuManager.Page == MenuManager.PageEnum.JukeBox ||
                MenuManager.Page == MenuManager.PageEnum.StageGallery ||
                MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect ||
                MenuManager.Page == MenuManager.PageEnum.StoicTrackSelect ||
                MenuManager.Page == MenuManager.PageEnum.NewsLog)
            {
                if (MenuManager.Item0pChange <= 7) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1));
                else Text.color = new Color(1, 1, 1, 1);
            }
            else
            {
                Text.color = new Color(1, 1, 1, 1);
            }
        }
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        // Selects the suffix by Item0p / 8, so cursors 8–15 get the FULL marker.
        string[] fulls = { "", " FULL" };
        if (IsPage && MenuManager.PageChange >= 8)
        {
            int cut = 0;
            // Phrase count for the hovered track: field 3 minus field 2 for the normal version
            // (cursor 0–7), field 4 minus field 2 for FULL (8–15). A line "a,b,10,42,90" gives 32
            // phrases normally and 80 for FULL. For cursor 16 or more, cut stays 0. This runs on
            // every listed page, not only track pages.
            if (MenuManager.Item0p / 8 == 0) cut = int.Parse(loadedText.Split('\n')[MenuManager.Item0p % 8].Split(',')[3]) - int.Parse(loadedText.Split('\n')[MenuManager.Item0p % 8].Split(',')[2]);
            if (MenuManager.Item0p / 8 == 1) cut = int.Parse(loadedText.Split('\n')[MenuManager.Item0p % 8].Split(',')[4]) - int.Parse(loadedText.Split('\n')[MenuManager.Item0p % 8].Split(',')[2]);

            if (MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect)
            {
                // In the trial build, cursors 2 and up add a line saying the track cannot be
                // chosen; the rest of the description is the same in both branches.
                if (GameSettings.BuildType == GameSettings.BuildTypeEnum.Trial && MenuManager.Item0p >= 2) Text.text = titles[MenuManager.Item0p % 8] + fulls[MenuManager.Item0p / 8] + " / " + composers[MenuManager.Item0p % 8] + "\n" + cut + "フレーズ / " + speeds[MenuManager.Item0p % 8] + "スピード\n(体験版では選択できません)";
                else Text.text = titles[MenuManager.Item0p % 8] + fulls[MenuManager.Item0p / 8] + " / " + composers[MenuManager.Item0p % 8] + "\n" + cut + "フレーズ / " + speeds[MenuManager.Item0p % 8] + "スピード";
            }

            if (MenuManager.Page == MenuManager.PageEnum.JukeBox)
            {
                Text.text = titles[MenuManager.Item0p % 8] + " / " + composers[MenuManager.Item0p % 8];
            }

            if (MenuManager.Page == MenuManager.PageEnum.StageGallery)
            {
                // The stage gallery cursor indexes the eight stage entries directly.
                Text.text = StageGuide[MenuManager.Item0p];
            }

            if (MenuManager.Page == MenuManager.PageEnum.LoadTry)
            {
                Text.text = "セーブデータを読み込んでいます。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LoadSucceed)
            {
                Text.text = "セーブデータを読み込みました。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LoadFailed)
            {
                Text.text = "セーブデータを読み込めませんでした。\nセーブデータが壊れているか、このバージョンでは使えないセーブデータです。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LoadNoFile)
            {
                Text.text = "セーブデータがないので、最初から始めます。\n何かキーを押すと、初期設定を始めます。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.SaveTry)
            {
                Text.text = "セーブデータを書き込んでいます。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.SaveSucceed)
            {
                Text.text = "セーブデータを書き込みました。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.SaveFailed)
            {
                Text.text = "セーブデータを書き込めませんでした。\nもう一度試してみますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsTry)
            {
                Text.text = "PFニュースを受信しています。";
            }

            // Both news-failure branches print the same message, whichever way the news page was
            // reached.
            if (MenuManager.Page == MenuManager.PageEnum.NewsFailed && !MenuManager.GalleryNews)
            {
                Text.text = "PFニュースを受信できませんでした。\nもう一度試してみますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsFailed && MenuManager.GalleryNews)
            {
                Text.text = "PFニュースを受信できませんでした。\nもう一度試してみますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.KeyConfig1)
            {
                // On the key binding pages Item0p is the role being bound, so it indexes KeyRoles.
                Text.text = "「1Pの" + KeyRoles[MenuManager.Item0p] + "」として使いたいキーを押してください。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.KeyConfig2)
            {
                Text.text = "「2Pの" + KeyRoles[MenuManager.Item0p] + "」として使いたいキーを押してください。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.TutorialConfirm)
            {
                Text.text = "遊び方の説明を見ますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.PreferenceApply)
            {
                Text.text = "ウインドウサイズとウインドウタイプを反映しています。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.TweetTry)
            {
                Text.text = "ツイート画面を呼び出しています。";
            }

            // The tweet prompt is written only while the application status is League; otherwise
            // the text keeps its previous value.
            if (MenuManager.Page == MenuManager.PageEnum.TweetConfirm && GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.League)
            {
                Text.text = "インターネットに接続して、ツイートを投稿しますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LeagueDeleteConfirm)
            {
                Text.text = "中断されているリーグは無くなりますが、よろしいですか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LeagueFileSelect)
            {
                Text.text = "中断されているリーグを続きから遊びますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm && !MenuManager.GalleryNews)
            {
                Text.text = "インターネットに接続して、PFニュースを受信しますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm && MenuManager.GalleryNews)
            {
                Text.text = "インターネットに接続して、PFニュースを受信しますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.PreferenceReset)
            {
                Text.text = "ウインドウサイズとウインドウタイプを初期化しています。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.PurchaseConfirm)
            {
                Text.text = "製品版のページを見てみますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.PurchaseTry)
            {
                Text.text = "製品版のページを呼び出しています。";
            }

            if (MenuManager.Page == MenuManager.PageEnum.ReplayConfirm)
            {
                // The wording depends on whether the battle just shown was already a replay.
                if (!GameSettings.IsReplay) Text.text = "今の対戦のリプレイを見てみますか？";
                else Text.text = "今のリプレイをもう一度見てみますか？";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsLog)
            {
                // The news log cursor selects the stored news item, so its range matches
                // GaugeCount's NewsText.Length.
                Text.text = GameSettings.NewsText[MenuManager.Item0p];
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsSucceed)
            {
                // After a successful download the newest item is assumed to be the last element of
                // NewsText.
                Text.text = GameSettings.NewsText[GameSettings.NewsText.Length - 1];
            }

            if (MenuManager.Page == MenuManager.PageEnum.Achievement)
            {
                // Only one achievement message is shown, in priority order: Hard league unlock,
                // then gallery unlock, then a new high score.
                if (MenuManager.TimingLeagueHardUnlock)
                    Text.text = "スペシャルリーグに挑戦できるようになりました！\nキャラギャラリーで" + characterNames[GameSettings.LeagueCharacter] + "が見られるようになりました！\nハイスコアを更新しました！";
                else if (MenuManager.TimingCharaGalleryUnlock)
                    Text.text = "キャラギャラリーで" + characterNames[GameSettings.LeagueCharacter] + "が見られるようになりました！\nハイスコアを更新しました！";
                else if (MenuManager.TimingNewRecord)
                    Text.text = "ハイスコアを更新しました！";
            }
        }
    }

    // テキスト 下側
    void TextBottomStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextBottomUpdate()
    {
        // The bottom block holds confirm buttons and two-choice prompts under the main content.
        if (MenuManager.Page == MenuManager.PageEnum.LeagueMain ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish1 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish2 ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigView ||
            MenuManager.Page == MenuManager.PageEnum.LoadSucceed ||
            MenuManager.Page == MenuManager.PageEnum.SaveSucceed ||
            MenuManager.Page == MenuManager.PageEnum.SaveFailed ||
            MenuManager.Page == MenuManager.PageEnum.NewsSucceed ||
            MenuManager.Page == MenuManager.PageEnum.NewsFailed ||
            MenuManager.Page == MenuManager.PageEnum.TweetConfirm ||
            MenuManager.Page == MenuManager.PageEnum.TutorialConfirm ||
            MenuManager.Page == MenuManager.PageEnum.TutorialDenied ||
            MenuManager.Page == MenuManager.PageEnum.TutorialFinished ||
            MenuManager.Page == MenuManager.PageEnum.PfKnowledge ||
            MenuManager.Page == MenuManager.PageEnum.LeagueFileSelect ||
            MenuManager.Page == MenuManager.PageEnum.LeagueDeleteConfirm ||
            MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm ||
            MenuManager.Page == MenuManager.PageEnum.Achievement ||
            MenuManager.Page == MenuManager.PageEnum.PurchaseConfirm ||
            MenuManager.Page == MenuManager.PageEnum.ReplayConfirm)
            IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16)
        {
            if (MenuManager.Page == MenuManager.PageEnum.FreeTrackSelect || MenuManager.Page == MenuManager.PageEnum.JukeBox)
            {
                if (MenuManager.Item0pChange != 8) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1));
            }
            else Text.color = new Color(1, 1, 1, 1);
        }

        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Single-button pages all show the same confirm label.
            if (MenuManager.Page == MenuManager.PageEnum.LoadSucceed ||
                MenuManager.Page == MenuManager.PageEnum.SaveSucceed ||
                MenuManager.Page == MenuManager.PageEnum.NewsSucceed ||
                MenuManager.Page == MenuManager.PageEnum.UpSucceed ||
                MenuManager.Page == MenuManager.PageEnum.DlSucceed ||
                MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish1 ||
                MenuManager.Page == MenuManager.PageEnum.KeyConfigFinish2 ||
                MenuManager.Page == MenuManager.PageEnum.KeyConfigView ||
                MenuManager.Page == MenuManager.PageEnum.TutorialDenied ||
                MenuManager.Page == MenuManager.PageEnum.TutorialFinished ||
                MenuManager.Page == MenuManager.PageEnum.PfKnowledge ||
                MenuManager.Page == MenuManager.PageEnum.Achievement)
            {
                Text.text = "超OK";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LeagueMain)
            {
                // League stage 0 offers the first match, 1–5 the next match, 6 the final match and
                // 7 a plain next step; other stages leave the text unchanged.
                if (GameSettings.LeagueStage == 0) Text.text = "初戦に進む\n中断する";
                else if (GameSettings.LeagueStage >= 1 && GameSettings.LeagueStage <= 5) Text.text = "次の対戦に進む\n中断する";
                else if (GameSettings.LeagueStage == 6) Text.text = "最終戦に進む\n中断する";
                else if (GameSettings.LeagueStage == 7) Text.text = "次に進む\n中断する";
            }

            if (MenuManager.Page == MenuManager.PageEnum.SaveFailed)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsFailed && !MenuManager.GalleryNews)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsFailed && MenuManager.GalleryNews)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.TutorialConfirm)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.TweetConfirm)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LeagueDeleteConfirm)
            {
                // Here and on the replay prompt the choices are in the opposite order, with the
                // refusal first, so the default cursor position lands on the refusal.
                Text.text = "いいえ\n超OK";
            }

            if (MenuManager.Page == MenuManager.PageEnum.LeagueFileSelect)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm && !MenuManager.GalleryNews)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.NewsReceiveConfirm && MenuManager.GalleryNews)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.PurchaseConfirm)
            {
                Text.text = "超OK\nいいえ";
            }

            if (MenuManager.Page == MenuManager.PageEnum.ReplayConfirm)
            {
                Text.text = "いいえ\n超OK";
            }
        }
    }

    // テキスト 下側 Title
    void TextBottomTitleStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextBottomTitleUpdate()
    {
        // The credit line belongs only to the title page and is set from the incoming half onward.
        if (MenuManager.Page == MenuManager.PageEnum.Title) IsPage = true; else IsPage = false;
        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            Text.text = "(C) valneVia\nTracks : Mapleleaf a.k.a. Kaede / Shirotsubame / Natsumi Morikawa / Yamaneko";
        }
    }

    // テキスト インデックス リスト
    void TextListStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextListUpdate()
    {
        // The list and news text objects are held transparent every frame; their content is shown
        // by other roles.
        Text.color = new Color(0, 0, 0, 0);
    }

    // テキスト PFニュースの中身を見る
    void TextNewsStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextNewsUpdate()
    {
        Text.color = new Color(0, 0, 0, 0);
    }

    // テキスト ページ指南
    void TextGuideStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextGuideUpdate()
    {
        // Same page list as the list cursor, so the description always belongs to the row the
        // cursor is on.
        if (MenuManager.Page == MenuManager.PageEnum.Index ||
            MenuManager.Page == MenuManager.PageEnum.FreeOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.FreeFinal ||
            MenuManager.Page == MenuManager.PageEnum.LeagueDifficultySelect ||
            MenuManager.Page == MenuManager.PageEnum.SessionOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.DataBoxIndex ||
            MenuManager.Page == MenuManager.PageEnum.KeyConfigIndex ||
            MenuManager.Page == MenuManager.PageEnum.TutorialOperatorSelect ||
            MenuManager.Page == MenuManager.PageEnum.PreferenceIndex)
            IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16)
        {
            if (MenuManager.Item0pChange != 8) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1));
            else Text.color = new Color(1, 1, 1, 1);
        }
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Starts empty; every page allowed by the list above replaces it, and each array must
            // have an entry for every cursor position on that page or the lookup below fails.
            string[] descriptions = new string[] { };
            if (MenuManager.Page == MenuManager.PageEnum.Index)
            {
                // The trial build appends a not-selectable note to the league, gallery, jukebox
                // and news descriptions.
                if (GameSettings.BuildType == GameSettings.BuildTypeEnum.None)
                    descriptions = new string[] { "次々現れるAIキャラクターと対戦！\n全7戦を勝ち抜き最強を目指せ！", "キャラクター、トラック、ルールを自由に選んで対戦！\nプレイヤー同士での対戦もこちらから！", "リーグファイトをクリアしてギャラリーを解禁！\nキャラクターの技をじっくり鑑賞できる！", "リズムを身体で覚えて強くなろう！\n対戦時に流れるトラックをじっくり聞き込める！", "インターネット経由でどんどん増える小ネタ集！\nPFニュースのバックナンバーをまとめ読み！", "ゲーム全体の設定を変更！\n自分好みのPFに調整だ！" };
                else if (GameSettings.BuildType == GameSettings.BuildTypeEnum.Trial)
                    descriptions = new string[] { "次々現れるAIキャラクターと対戦！\n全7戦を勝ち抜き最強を目指せ！\n(体験版では選択できません)", "キャラクター、トラック、ルールを自由に選んで対戦！\nプレイヤー同士での対戦もこちらから！", "リーグファイトをクリアしてギャラリーを解禁！\nキャラクターの技をじっくり鑑賞できる！\n(体験版では選択できません)", "リズムを身体で覚えて強くなろう！\n対戦時に流れるトラックをじっくり聞き込める！\n(体験版では選択できません)", "インターネット経由でどんどん増える小ネタ集！\nPFニュースのバックナンバーをまとめ読み！\n(体験版では選択できません)", "ゲーム全体の設定を変更！\n自分好みのPFに調整だ！" };
            }
            if (MenuManager.Page == MenuManager.PageEnum.FreeOperatorSelect) descriptions = new string[] { "先攻 1P 後攻 2P で対戦！", "先攻 1P 後攻 AI で対戦！", "先攻 AI 後攻 1P で対戦！", "先攻 AI 後攻 AI で対戦！" };
            if (MenuManager.Page == MenuManager.PageEnum.FreeFinal) descriptions = new string[] { "対戦を始めます。", "先攻のレベルの変わり方を決めます。", "後攻のレベルの変わり方を決めます。", "AIの強さを決めます。数字が大きいほど強くなります。", "AIが繰り出す技の種類を決めます。" };
            if (MenuManager.Page == MenuManager.PageEnum.LeagueFileSelect) descriptions = new string[] { "進行中のリーグを再開します。", "新しいリーグを始めます。" };
            if (MenuManager.Page == MenuManager.PageEnum.TutorialOperatorSelect) descriptions = new string[] { "先攻 1P 後攻 2P で練習します。", "先攻 1P 後攻 AI で練習します。" };
            if (MenuManager.Page == MenuManager.PageEnum.DataBoxIndex) descriptions = new string[] { "対戦用のトラックを好きなだけ聴き込める！\nリズムを身体で覚えたら、対戦でも有利になれるはず！", "キャラクターの攻撃をじっくり鑑賞できる！\nこれは別に対戦の役には立たない！", "PFの基本的なルールを実戦形式で練習！", "PFニュースのバックナンバーをまとめて読み返せる！", "" };
            if (MenuManager.Page == MenuManager.PageEnum.LeagueDifficultySelect) descriptions = new string[] { "普通のリーグだ！\n通常はこちらを選ぼう！", "普通のリーグでは物足りない人向けのスペシャルなリーグだ！\n果たしてクリアできるか！？" };
            if (MenuManager.Page == MenuManager.PageEnum.SessionOperatorSelect) descriptions = new string[] { "先攻 1P 後攻 リプレイデータ で対戦します。", "先攻 リプレイデータ 後攻 1P で対戦します。", "先攻 リプレイデータ 後攻 リプレイデータ で対戦します。" };
            if (MenuManager.Page == MenuManager.PageEnum.KeyConfigIndex) descriptions = new string[] { "1Pの設定を変更します。", "2Pの設定を変更します。", "今の設定を確認します。" };
            if (MenuManager.Page == MenuManager.PageEnum.PreferenceIndex) descriptions = new string[] { "ウインドウのサイズを変更します。\n(オプションを抜ける時に反映されます。)", "ウインドウのタイプを変更します。\n(オプションを抜ける時に反映されます。)", "操作に使うキーを変更します。" };
            // Item0p doubles as the row index, so each page's descriptions array must list rows in
            // the same order as the labels written by TextTopLeftUpdate.
            Text.text = descriptions[MenuManager.Item0p];
        }
    }

    // テキスト ページ
    void TextPageStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextPageUpdate()
    {
        // The page label shows on every page except battle loading and the title.
        if (MenuManager.Page != MenuManager.PageEnum.LoadSceneBattle && MenuManager.Page != MenuManager.PageEnum.Title) IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        // League pages name the chosen league once Hard is enabled; every other page falls back to
        // PageName, indexed by the page enum's integer value.
        if (IsPage && MenuManager.PageChange >= 8)
        {
            if (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect)
            {
                if (!GameSettings.EnableLeagueHard) Text.text = "リーグファイト キャラクター選択";
                else if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal) Text.text = "ベーシックリーグ キャラクター選択";
                else if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard) Text.text = "スペシャルリーグ キャラクター選択";
            }

            else if (MenuManager.Page == MenuManager.PageEnum.LeagueMain)
            {
                if (!GameSettings.EnableLeagueHard) Text.text = "リーグファイト";
                else if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal) Text.text = "ベーシックリーグ";
                else if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard) Text.text = "スペシャルリーグ";
            }

            else Text.text = PageName[(int)MenuManager.Page];
        }
    }

    // テキスト 1P・2P
    void TextOperatorStart()
    {
        Text = gameObject.GetComponent<Text>();
        // Ids 1010 and 1011 label player one's and player two's side.
        Side = Id % 10;
    }
    void TextOperatorUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect || MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo)
            IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 1);
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // player0 prints 1P and player1 prints 2P, so the enum's first two members
            // are shown one number apart from their names.
            if (GameSettings.Operator[Side] == GameSettings.OperatorEnum.player0) Text.text = "1P";
            else if (GameSettings.Operator[Side] == GameSettings.OperatorEnum.player1) Text.text = "2P";
            else if (GameSettings.Operator[Side] == GameSettings.OperatorEnum.ai) Text.text = "AI";
        }
    }

    // テキスト キャラクター解説
    void TextCharacterStart()
    {
        Text = gameObject.GetComponent<Text>();
        RectTransform = gameObject.GetComponent<RectTransform>();
        DefaultPosition = RectTransform.anchoredPosition;
        Side = Id % 10;
        // Profiles are split once by newline; profile n belongs to character n, so the select
        // cursor needs the random-slot shift when indexing it.
        CharacterProfile = Resources.Load<TextAsset>("TextAsset/CharacterProfile").text.Split('\n');
    }
    void TextCharacterUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.FreeCharacterSelectTwo ||
            MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect ||
            MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect)
            IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16)
        {
            // Side 0 and, on the league page, Side 1 follow player one's entry and cursor
            // counters, since only one player chooses there. The entry counter fades out over 0–7
            // and back in over 8–15; when it is past that range, a cursor move re-fades the text
            // in eighths.
            if (Side == 0 || (Side == 1 && MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect))
            {
                if (MenuManager.Entry0pChange >= 0 && MenuManager.Entry0pChange <= 7) Text.color = new Color(1, 1, 1, 0.125f * (7 - MenuManager.Entry0pChange));
                else if (MenuManager.Entry0pChange >= 8 && MenuManager.Entry0pChange <= 15) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Entry0pChange - 7));
                else if (MenuManager.Item0pChange != 8) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1));
            }
            // Player two's entry and cursor counters drive the same fade for the Side 1 text.
            if (Side == 1)
            {
                if (MenuManager.Entry1pChange >= 0 && MenuManager.Entry1pChange <= 7) Text.color = new Color(1, 1, 1, 0.125f * (7 - MenuManager.Entry1pChange));
                else if (MenuManager.Entry1pChange >= 8 && MenuManager.Entry1pChange <= 15) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Entry1pChange - 7));
                else if (MenuManager.Item1pChange != 8) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item1pChange + 1));
            }
        }
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            if (Side == 0)
            {
                if (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect)
                {
                    // On league selection the name text moves to the origin when the random slot
                    // is hovered or a character is confirmed, and otherwise stays at its stored
                    // position; on single-player selection it is always at the origin.
                    if (!MenuManager.Entry0p && MenuManager.Entry0pChange >= 8 && MenuManager.Item0p == 4 || MenuManager.Entry0p && MenuManager.Entry0pChange >= 8)
                      RectTransform.anchoredPosition = new Vector3(0, 0, 0);
                    else RectTransform.anchoredPosition = DefaultPosition;
                }
                else if (MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect)
                    RectTransform.anchoredPosition = new Vector3(0, 0, 0);
                else RectTransform.anchoredPosition = DefaultPosition;

                // Name and "selected" text change only after the entry counter reaches 8, so the
                // swap happens in the faded-in half of the entry animation.
                if (!MenuManager.Entry0p && MenuManager.Entry0pChange >= 8)
                {
                    if (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect && MenuManager.Item0p != 4) Text.text = names[MenuManager.Item0p];
                    else Text.text = names[MenuManager.Item0p];
                }
                else if (MenuManager.Entry0p && MenuManager.Entry0pChange >= 8)
                    Text.text = "選択完了！";
            }
            if (Side == 1)
            {
                if (MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect)
                {
                    if (!MenuManager.Entry0p && MenuManager.Entry0pChange >= 8)
                    {
                        // On the league page the second box shows the hovered character's profile
                        // with the random-slot shift: cursors 0–3 index directly, 5 and up read
                        // one lower, and the random slot shows nothing.
                        if (MenuManager.Item0p <= 3) Text.text = CharacterProfile[MenuManager.Item0p].Replace("<br>", "\n");
                        else if (MenuManager.Item0p >= 5) Text.text = CharacterProfile[MenuManager.Item0p - 1].Replace("<br>", "\n");
                        else if (MenuManager.Item0p == 4) Text.text = string.Empty;
                    }
                    else if (MenuManager.Entry0p && MenuManager.Entry0pChange >= 8)
                        Text.text = string.Empty;
                }
                else if (MenuManager.Page == MenuManager.PageEnum.StoicCharacterSelect)
                    Text.text = string.Empty;
                else if (!MenuManager.Entry1p && MenuManager.Entry1pChange >= 8)
                    Text.text = names[MenuManager.Item1p];
                else if (MenuManager.Entry1p && MenuManager.Entry1pChange >= 8)
                    Text.text = "選択完了！";
            }
        }
    }

    // テキスト キャラクター選択 ハイスコア
    void TextExpCharacterSelectStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextExpCharacterSelectUpdate()
    {
        // The high score line belongs only to the league character selection page.
        if (
            (((MenuManager.Page == MenuManager.PageEnum.LeagueCharacterSelect)
            ))) IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange == 16)
        {
            if (MenuManager.Entry0pChange >= 0 && MenuManager.Entry0pChange <= 7) Text.color = new Color(1, 1, 1, 0.125f * (7 - MenuManager.Entry0pChange));
            else if (MenuManager.Entry0pChange >= 8 && MenuManager.Entry0pChange <= 15) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Entry0pChange - 7));
            else if (MenuManager.Item0pChange != 8) Text.color = new Color(1, 1, 1, 0.125f * (MenuManager.Item0pChange + 1));
            else if (MenuManager.Item0pChange == 8) Text.color = new Color(1, 1, 1, 1);
        }
        if (!IsPage && MenuManager.PageChange == 16) Text.color = new Color(1, 1, 1, 0);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            if (!MenuManager.Entry0p && MenuManager.Entry0pChange >= 8)
            {
                // High scores are stored in blocks of eight per difficulty: index difficulty value
                // * 8 + character. With difficulty value 1 and cursor 6 (character 5) the index is
                // 1*8 + 5 = 13. The score is formatted by BattleManager.Score2ScoreView and
                // followed by the text GameSettings.LeagueRank returns; the random slot shows
                // nothing.
                if (MenuManager.Item0p < 4)
                    Text.text = "ハイスコア " + BattleManager.Score2ScoreView(GameSettings.StoicScore[(int)GameSettings.LeagueDifficulty * 8 + MenuManager.Item0p]) + GameSettings.LeagueRank(MenuManager.Item0p, (int)GameSettings.LeagueDifficulty, GameSettings.StoicScore[(int)GameSettings.LeagueDifficulty * 8 + MenuManager.Item0p]);
                else if (MenuManager.Item0p > 4)
                    Text.text = "ハイスコア " + BattleManager.Score2ScoreView(GameSettings.StoicScore[(int)GameSettings.LeagueDifficulty * 8 + (MenuManager.Item0p - 1)]) + GameSettings.LeagueRank(MenuManager.Item0p - 1, (int)GameSettings.LeagueDifficulty, GameSettings.StoicScore[(int)GameSettings.LeagueDifficulty * 8 + (MenuManager.Item0p - 1)]);
                else
                    Text.text = string.Empty;
            }
            else if (MenuManager.Entry0p && MenuManager.Entry0pChange >= 8)
                Text.text = string.Empty;
        }
    }

    // テキスト リーグ スコア ハイスコア
    void TextExpLeagueMainStart()
    {
        Text = gameObject.GetComponent<Text>();
    }
    void TextExpLeagueMainUpdate()
    {
        if (MenuManager.Page == MenuManager.PageEnum.LeagueMain) IsPage = true; else IsPage = false;

        TextCommon(1);

        if (IsPage && MenuManager.PageChange >= 8)
        {
            // Shows the running league score and the stored best for the same character and
            // difficulty, each followed by its rank text. The text is refreshed every frame from
            // the incoming half onward and only fades with the page, since no settled colour is
            // set here.
            Text.text = "スコア " + BattleManager.Score2ScoreView(GameSettings.LeagueCurrentScore) + GameSettings.LeagueRank(GameSettings.LeagueCharacter, (int)GameSettings.LeagueDifficulty, GameSettings.LeagueCurrentScore)
                + " ハイスコア " + BattleManager.Score2ScoreView(GameSettings.StoicScore[(int)GameSettings.LeagueDifficulty * 8 + GameSettings.LeagueCharacter]) + GameSettings.LeagueRank(GameSettings.LeagueCharacter, (int)GameSettings.LeagueDifficulty, GameSettings.StoicScore[(int)GameSettings.LeagueDifficulty * 8 + GameSettings.LeagueCharacter]);
        }
    }
}
