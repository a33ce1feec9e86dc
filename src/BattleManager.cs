/*
 * Runs one two-sided rhythm battle scene, frame by frame. Each Update reads keyboard and joystick
 * presses, advances the page and menu transitions, and judges presses against the note chart. It
 * then moves the song position, lets AI or replay data settle notes, and turns the per-bar scores
 * into one shared position on the stage. Start calls ResetBattle, which loads the audio, the bar
 * limits, three difficulty charts, lyrics and talk lines from Resources text assets before any of
 * that runs. Bars alternate between the two sides by parity, and LogNote, LogScore, Level and the
 * Bar/Beat/Unit position are state that the Update steps share in a fixed order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Index 0 or 1 in the per-side arrays (Level, MotionType, DamageType and the rest) is the side. In
/// the Input* arrays it is the player slot, and GameSettings.Operator links a side to a slot.
/// </summary>
public class BattleManager : MonoBehaviour {

	public bool InputAnyKey; //任意のボタンを押しているかどうか
	public bool InputAnyConfiguredKey; //任意の設定キーを押しているかどうか

	public float TestFps; //1フレームあたりの処理時間のテスト用

	/// <summary>
	/// Cursor index into the pause menu's three entries: 0 resume, 1 retry, 2 menu. It wraps at
	/// both ends in Menu.
	/// </summary>
	public int Item0p; //現在カーソルがあるメニュー画面項目の数
	/// <summary>
	/// Animation counter for the cursor. A cursor move sets it to 0; it holds 0 for two frames,
	/// then Update raises it by one per frame until it rests at 8.
	/// </summary>
	public int Item0pChange; //メニュー画面項目がカーソルに応じて変化する場合の補完額

	/// <summary>
	/// Menu loads a scene for LoadSceneBattle and LoadSceneMenu once PageChange has settled at 16.
	/// </summary>
	public enum PageEnum {
		Play,
		Pause,
		Result,
		LoadSceneBattle,
		LoadSceneMenu,
		LoadSceneBattleConfirm,
		LoadSceneMenuConfirm
	 }
	public PageEnum Page; //現在表示しているページ種類
	/// <summary>
	/// Transition counter that settles at 16, the value Menu, JudgePlayer, GetMusic and Point wait
	/// for. Set to 0, it first reads 16 after the 17th Update counting the one that set it, because
	/// 0 is held one extra frame. Set to 8, it reads 16 after the 8th.
	/// </summary>
	public int PageChange; //ページ変化フレーム
	/// <summary>
	/// Pressing Pause on the pause page is the one path that sets -1; resuming with A sets 1.
	/// </summary>
	public int PageChangeDirection; //ページ変化进行方向。0何もしない1進む-1戻る

	public bool PageChangeZero; //ページ変化が0のフレームを一度だけ挟むためのフラグ
	public bool Item0pChangeZero; //メニュー画面項目を変化させる場合の、変化が済んだタイミングを取得するフラグ

	public bool AfterFrame; //シーンをロードする場合の、ロード処理を一フレーム過ぎさせるフラグ

	//input
	public bool[] InputUp = new bool[2];
	/// <summary>
	/// These Input* flags are true only on the frame a key goes down or an axis first reaches full
	/// deflection, because CheckInput uses GetKeyDown and the axis locks and rewrites every flag
	/// each frame.
	/// </summary>
	public bool[] InputDown = new bool[2];
	public bool[] InputLeft = new bool[2];
	public bool[] InputRight = new bool[2];
	public bool[] InputA = new bool[2];
	public bool[] InputB = new bool[2];
	public bool[] InputX = new bool[2];
	public bool[] InputY = new bool[2];
	public bool[] InputPause = new bool[2];

	//入力デバイスのボタン操作を『押している」か「押していない」かに変換するための素材
	public bool[,] AxisDownLock = new bool[8,4];
	/// <summary>
	/// AxisDown[joystick, axis] is -1 or 1 for a single frame when a full deflection first appears,
	/// otherwise 0. AxisDownLock, declared just above, keeps it from firing again until the axis
	/// pair returns within GameSettings.JoyStickInputClear.
	/// </summary>
	public float[,] AxisDown = new float[8,4];

	public string TrackInfo; //トラック情報
	/// <summary>
	/// One entry per bar, indexed 0 to BarEnd-1.
	/// </summary>
	public string[] Lyric; //歌詞
	/// <summary>
	/// Taken from the track prefab instantiated in ResetBattle. GetMusic sets only its volume and
	/// pitch, and uses pitch 0 whenever the page is not a settled Play page.
	/// </summary>
	public AudioSource AudioSource; //ソース化された音楽

	//トラックごとの長さ情報
	public int UnitPerBar; //1小節は何ユニットか
	public int UnitPerBeat; //1拍は何ユニットか
	public int UnitMinusStart; //開始ユニットのずれ
	/// <summary>
	/// UnitMinusStart through BarCnt come from comma fields of this track's row in
	/// TextAsset/TrackLength; ResetBattle maps each field to its value.
	/// </summary>
	public int BarSby; //戦闘前の準備開始小節
	public int BarBtl; //戦闘開始小節
	public int BarEnd; //終了小節
	public int BarCnt; //カウント小節
	/// <summary>
	/// Set only for full length, and taken from the field that holds the half-length end bar.
	/// </summary>
	public int BarClr; //フルサイズの場合の終了点

	//取り込んだ変数を加工しやすい形にする
	public int IntegratedUnit; //開始点0とし、4拍目7ユニット目終わり点を最大値とする

	/// <summary>
	/// Bar, Beat and Unit are derived from IntegratedUnit in GetMusic and stay frozen while the
	/// page is unsettled. They are all 0 before the song starts and are clamped to BarEnd, beat 4,
	/// unit 0 past the end.
	/// </summary>
	public int Bar; //バー
	public int Beat; //拍
	public int Unit; //拍内のユニット
	public int TotalBeat; //開始点0とし、終わり点を最大値とするトータルの拍数
	public int TotalUnit; //開始点0とし、終わり点を最大値とするトータルのユニット数
	/// <summary>
	/// Counts frames spent at the clamped end position (Bar == BarEnd, Beat == 4) and stops at 152.
	/// Menu accepts the post-battle key press only when it equals 152.
	/// </summary>
	public int AfterEnd; //最後の小節が終わってからのフレーム数
	/// <summary>
	/// GetMusic sets it from Unit every frame: 0.5 at unit 0, halving each unit down to 0.5/128 at
	/// unit 7, then 0.25 at unit 15 and 0 for the other units.
	/// </summary>
	public float StretchFace; //顔グラが小節後半になると拡大する現象。最低0最高1.5～0.25
	/// <summary>
	/// Follows the same halving pattern, starting from GameSettings.CharacterStretchMaxNeutral and
	/// using 1/32 at unit 15.
	/// </summary>
	public float StretchCharacter; //キャラが小節後半になると拡大する現象。最低0最高1～0.0625

	//数値の記録
	public int[,] LogNote; //難易度別・ノート別の記録。十の位はモーション、一の位はノートタイプ

	//得点周り
	public int[] LogScore;
	/// <summary>
	/// Each bar's score in thousandths of ScorePerTurnMax, truncated and rebuilt by every Point
	/// call. LogScore, just above, holds for each bar the raw score of the side that owns that bar
	/// by parity.
	/// </summary>
	public int[] LogScoreView;
	/// <summary>
	/// The position shown on screen, eased toward PointTrue in Point. Its sign decides Result.
	/// </summary>
	public float PointNow;
	/// <summary>
	/// The target position, within ±StageLong/2, taken from the clamped running score difference.
	/// </summary>
	public float PointTrue;

	//結果周り
	public enum ResultEnum {
		draw,
		operator0win,
		operator1win
	}
	/// <summary>
	/// Recomputed every frame from the sign of PointNow, so it follows the displayed position
	/// rather than PointTrue.
	/// </summary>
	public ResultEnum Result;
	public enum StoicStatusEnum {
		None,
		IsNewRecord
	}
	public StoicStatusEnum StoicStatus;

	/// <summary>
	/// Track index, or for track 8 a random value from 0 to 7 chosen once in ResetBattle.
	/// </summary>
	public int LandscapeFlag;

	/// <summary>
	/// The LogNote row each side plays. It is fixed by LevelChange, or for auto it is recomputed
	/// every frame in LevelUpdate.
	/// </summary>
	public int[] Level = new int[2]; //各オペレーターの難易度レベル

	/// <summary>
	/// Indexed [side, line], three lines per side from TextAsset/Talk. In league mode TalkSpecial
	/// lines can replace them.
	/// </summary>
	public string[,] Talk = new string[2,3]; //対決前トーク
	public bool IsSpecialTalk;

	/// <summary>
	/// MotionType and MotionStart hold each side's latest motion (1 to 4) and the unit at which it
	/// began. DamageType and DamageStart do the same for the latest nonzero note type (1 to 8).
	/// JudgePlayer stamps them with the current TotalUnit, while LevelUpdate uses the slot's exact
	/// unit.
	/// </summary>
	public int[] MotionType = new int[2]; //モーションタイプ
	public int[] MotionStart = new int[2]; //モーションのスタート
	public int[] DamageType = new int[2]; //ダメージタイプ
	public int[] DamageStart = new int[2]; //ダメージのスタート
	/// <summary>
	/// The later of the two DamageStart values as last seen by Point. A change in it marks a new
	/// hit and restarts the PointNow easing.
	/// </summary>
	public int DamageStartBigger; //ダメージスタートが大きい方の
	/// <summary>
	/// PointNow at the moment DamageStartBigger last changed, which is the start of the easing
	/// curve.
	/// </summary>
	public float PointMoveStart; //ポイント移動の開始位置

	//トラック名一覧。Trackの値に応じて選ばれる
	private string[] TrackNames = new string[] {
		"ぴょんぴょんドツキタイム",
		"WE ARE GROOVIO",
		"仄日",
		"blue hazy spring",
		"奇跡コントローラー",
		"こんにちはシルエッツ",
		"少女気取り",
		"アサガオ咲いた。",
		"HAYABUSA",
		"PHRASE UNIVERSE"
	};
	//作曲者名前一覧。Trackの値に応じて選ばれる
	private string[] ComposerNames = new string[] {
		"作曲者A",
		"作曲者A",
		"作曲者B",
		"作曲者B",
		"作曲者C",
		"作曲者C",
		"作曲者D",
		"作曲者D",
		"作曲者A",
		"作曲者A"
	};

	/// <summary>
	/// Turns off vsync and targets 60 fps. The transition counters and AfterEnd count frames, so
	/// their length in seconds depends on this rate. Also fills default keys for player slot 0
	/// while its first slot is still 0.
	/// </summary>
	void Awake () {
		QualitySettings.vSyncCount = 0; //垂直同期をオフにする
		Application.targetFrameRate = 60; //フレームレートを60に設定

		// Only row 0 gets defaults. The slot order A, B, X, Y, Pause, Up, Down, Left, Right
		// matches the keyDown columns that CheckInput maps.
		if(GameSettings.KeyConfig[0,0] == 0){ //キーコンフィグが設定されていないなら、初期設定する
			GameSettings.KeyConfig[0,0] = (int)KeyCode.Z;
			GameSettings.KeyConfig[0,1] = (int)KeyCode.X;
			GameSettings.KeyConfig[0,2] = (int)KeyCode.C;
			GameSettings.KeyConfig[0,3] = (int)KeyCode.V;
			GameSettings.KeyConfig[0,4] = (int)KeyCode.Q;
			GameSettings.KeyConfig[0,5] = (int)KeyCode.UpArrow;
			GameSettings.KeyConfig[0,6] = (int)KeyCode.DownArrow;
			GameSettings.KeyConfig[0,7] = (int)KeyCode.LeftArrow;
			GameSettings.KeyConfig[0,8] = (int)KeyCode.RightArrow;
		}
	}

	/// <summary>
	/// Opens on a settled Play page with no transition running. ResetBattle must finish before the
	/// first Update, because Update reads BarEnd, LogNote and the score arrays.
	/// </summary>
	void Start () { //ゲーム開始時に1回実行される
		Item0p = 0; //メニュー画面項目初期化
		Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
		Page = PageEnum.Play; //ページを戦闘画面に設定。つまり戦闘開始
		PageChange = 16; //ページ変化なし
		PageChangeDirection = 0; //ページ変化进行方向なし

		ResetBattle(); //バトルの準備
	}

	/// <summary>
	/// The order matters. Input is read first and then consumed by Menu and JudgePlayer. GetMusic
	/// moves Bar/Beat/Unit only after that, so judging uses the previous frame's position. The
	/// transition counters advance only after Menu has seen this frame's value, and LevelUpdate and
	/// Point run last on the updated notes.
	/// </summary>
	void Update () { //1フレームあたり1回実行される

		CheckInput(); //入力確認

		Common (); //全シーン共通処理

		// Overrides CheckInput's value for player slot 0 on the one frame a transition into Play
		// passes 15, such as a return from Pause. Menu and JudgePlayer here act only at 16, so the
		// forced press reaches other readers of the public field.
		if (Page == PageEnum.Play && PageChange == 15) {
			InputA [0] = true; //start of the battle simulates the A button press
		}

		Menu (); //メニュー関係

		JudgePlayer (); //入力に合わせて発生する処理

		GetMusic (); //音楽が変化する処理

		// The first frame at 0 only sets the flag; the next frame clears it and moves to 1, and
		// after that the counter climbs by one per frame and stops at 16. Example: set to 0 in
		// frame N, Menu sees 0 in frames N and N+1, and the value is 16 after frame N+16.
		if(PageChange == 0 && PageChangeZero == false){ //メニュー時、ポーズ時
			PageChangeZero = true; //処理を噛ませた
		}else if(PageChange == 0 && PageChangeZero == true){ //処理を噛ませた状態で、処理終わりだった場合
			PageChangeZero = false; //ページ変化がゼロで最初に一回だけ重要な変数の初期化を行わせないために
			PageChange += 1;
		}else if(PageChange != 16){ //ページ変化してる途中なら
			PageChange += 1;
		}
		// Same two-frame hold for the cursor animation, which rests at 8 instead of 16.
		if(Item0pChange == 0 && Item0pChangeZero == false){ //メニュー時、ポーズ時
			Item0pChangeZero = true; //処理を噛ませた
		}else if(Item0pChange == 0 && Item0pChangeZero == true){ //処理を噛ませた状態で、処理終わりだった場合
			Item0pChangeZero = false; //重要な変数の初期化を行わせないために
			Item0pChange += 1;
		}else if(Item0pChange != 8){ //ページ変化してる途中なら
			Item0pChange += 1;
		}

		LevelUpdate (); //オペレーターレベルによる、バーの変化処理

		Point (); //得点判定
	}

	/// <summary>
	/// Turns keyboard keys and joystick axes into single-frame press flags per player slot. Axes
	/// are first reduced to edge events in AxisDown. Then each of the 18 slots in
	/// GameSettings.KeyConfig[slot, button] is tested either as a KeyCode or as an encoded axis
	/// direction.
	/// </summary>
	void CheckInput(){
		// Eight joysticks by four axes. Axes 1 and 2 form one pair and axes 3 and 4 another. A
		// lock on either axis of a pair is released only when both axes of that pair are back
		// within JoyStickInputClear.
		for(int q=0;q < 8;q++){
			for(int r=0;r < 4;r++){
				AxisDown [q, r] = 0; //変数初期化
				if(AxisDownLock [q, r]==true){ //ただし値が押下され続けている場合はfalseにロック
					if(r==0 || r==1){ //左右
						if(Mathf.Abs (Input.GetAxisRaw ("Joystick"+(q+1)+"Axis1")) <= GameSettings.JoyStickInputClear && Mathf.Abs (Input.GetAxisRaw ("Joystick"+(q+1)+"Axis2")) <= GameSettings.JoyStickInputClear){
							AxisDownLock [q, 0] = false;
							AxisDownLock [q, 1] = false; //左右値が戻っているなら左右ロックを解除
						}
					}
					if(r==2 || r==3){ //上下
						if(Mathf.Abs (Input.GetAxisRaw ("Joystick"+(q+1)+"Axis3")) <= GameSettings.JoyStickInputClear && Mathf.Abs (Input.GetAxisRaw ("Joystick"+(q+1)+"Axis4")) <= GameSettings.JoyStickInputClear){
							AxisDownLock [q, 2] = false;
							AxisDownLock [q, 3] = false; //上下値が戻っているなら上下ロックを解除
						}
					}
				}
				// Only a raw value of exactly -1 or 1 counts, so a partial deflection never
				// registers. Firing locks both axes of the pair, so a diagonal push gives one
				// event per pair and holding the stick does not repeat.
				if(AxisDownLock [q, r] == false && Input.GetAxisRaw("Joystick" + (q + 1) + "Axis" + (r + 1)) == -1){ //ロック状態ではなく、かつ方向キーが押下されているなら、
					AxisDown [q, r] = -1; //押下させる
					AxisDownLock [q, r] = true; //そのまま変化させないためにロック処理
					if(r==0){
						AxisDownLock [q, 1] = true; //左右の逆も一緒にロック処理
					}
					if(r==1){
						AxisDownLock [q, 0] = true; //左右の逆も一緒にロック処理
					}
					if(r==2){
						AxisDownLock [q, 3] = true; //上下の逆も一緒にロック処理
					}
					if(r==3){
						AxisDownLock [q, 2] = true; //上下の逆も一緒にロック処理
					}
				}
				// Mirrors the -1 branch. A lock set just above also stops this branch from firing
				// for the same axis in the same frame.
				if(AxisDownLock [q, r] == false && Input.GetAxisRaw("Joystick" + (q + 1) + "Axis" + (r + 1)) == 1){
					AxisDown [q, r] = 1;
					AxisDownLock [q, r] = true;
					if(r==0){
						AxisDownLock [q, 1] = true;
					}
					if(r==1){
						AxisDownLock [q, 0] = true;
					}
					if(r==2){
						AxisDownLock [q, 3] = true;
					}
					if(r==3){
						AxisDownLock [q, 2] = true;
					}
				}
			}
		}

		// Indexed [player slot, button], with buttons in the order A, B, X, Y, Pause, Up, Down,
		// Left, Right.
		bool[,] keyDown = new bool[2,9];
		for(int w=0;w < 2;w++){
			for(int e=0;e < 9;e++){
				if(GameSettings.KeyConfig[w,e] < 1000 && Input.GetKeyDown((KeyCode)GameSettings.KeyConfig[w,e])){
					keyDown[w,e] = true;
				}
				//1000以上は軸入力。百の位がジョイスティック番号、十の位が軸番号、一の位が方向（0は-1、1は1）
				if(GameSettings.KeyConfig[w,e] >= 1000 && GameSettings.KeyConfig[w,e] % 10 == 0 && AxisDown [(GameSettings.KeyConfig[w,e] % 1000 / 100)-1,(GameSettings.KeyConfig[w,e] % 100 / 10)-1] == -1){
					keyDown[w,e] = true;
				}
				if(GameSettings.KeyConfig[w,e] >= 1000 && GameSettings.KeyConfig[w,e] % 10 == 1 && AxisDown [(GameSettings.KeyConfig[w,e] % 1000 / 100)-1,(GameSettings.KeyConfig[w,e] % 100 / 10)-1] == 1){
					keyDown[w,e] = true;
				}
			}
		}

		// Row for player slot 0; the block for slot 1 follows with the same column order.
		if(keyDown[0,0]){
			InputA[0] = true;
		}else{
			InputA[0] = false;
		}
		if(keyDown[0,1]){
			InputB[0] = true;
		}else{
			InputB[0] = false;
		}
		if(keyDown[0,2]){
			InputX[0] = true;
		}else{
			InputX[0] = false;
		}
		if(keyDown[0,3]){
			InputY[0] = true;
		}else{
			InputY[0] = false;
		}
		if(keyDown[0,4]){
			InputPause[0] = true;
		}else{
			InputPause[0] = false;
		}
		if(keyDown[0,5]){
			InputUp[0] = true;
		}else{
			InputUp[0] = false;
		}
		if(keyDown[0,6]){
			InputDown[0] = true;
		}else{
			InputDown[0] = false;
		}
		if(keyDown[0,7]){
			InputLeft[0] = true;
		}else{
			InputLeft[0] = false;
		}
		if(keyDown[0,8]){
			InputRight[0] = true;
		}else{
			InputRight[0] = false;
		}
		if(keyDown[1,0]){
			InputA[1] = true;
		}else{
			InputA[1] = false;
		}
		if(keyDown[1,1]){
			InputB[1] = true;
		}else{
			InputB[1] = false;
		}
		if(keyDown[1,2]){
			InputX[1] = true;
		}else{
			InputX[1] = false;
		}
		if(keyDown[1,3]){
			InputY[1] = true;
		}else{
			InputY[1] = false;
		}
		if(keyDown[1,4]){
			InputPause[1] = true;
		}else{
			InputPause[1] = false;
		}
		if(keyDown[1,5]){
			InputUp[1] = true;
		}else{
			InputUp[1] = false;
		}
		if(keyDown[1,6]){
			InputDown[1] = true;
		}else{
			InputDown[1] = false;
		}
		if(keyDown[1,7]){
			InputLeft[1] = true;
		}else{
			InputLeft[1] = false;
		}
		if(keyDown[1,8]){
			InputRight[1] = true;
		}else{
			InputRight[1] = false;
		}

		//任意のボタンを押したか（マウスならソフトを立ち上げただけで反応してしまう）
		InputAnyKey = false;
		// Polls KeyCode values 0 to 509, skipping 323–329 and 330–349.
		for (int i = 0; i < 510; i++) { //マウスボタンとジョイスティックボタンを除く
			if (323 <= i && i <= 329) {
				continue;
			}
			if (330 <= i && i <= 349) {
				continue;
			}
			if (Input.GetKeyDown ((KeyCode)i)) {
				InputAnyKey = true;
			}
		}

		//任意の設定キーを押したかどうか
		InputAnyConfiguredKey = false;
		// True when any of the 18 configured slots fired this frame, including joystick-axis
		// slots, which the GetKeyDown scan above cannot see.
		for(int q = 0 ; q < 2 ; q++){
			for(int w = 0 ; w < 9 ; w++){
				if (keyDown [q, w] && !InputAnyConfiguredKey) {
					InputAnyConfiguredKey = true;
				}
			}
		}
	}

	/// <summary>
	/// Measures the frame rate and adds this frame's time to the shared play-time total.
	/// </summary>
	void Common(){
		if (Time.deltaTime != 0) {
			TestFps = 1 / Time.deltaTime; //１フレームの実行にかかる秒数で1を割れば fps
		} else {
			TestFps = 0;
		}

		// The add is skipped when it would pass PlaytimeMax, so the total stops below the cap
		// instead of being clamped to it. Example: at a cap of 100, a total of 99.99 and a 0.02 s
		// frame, nothing is added.
		if (GameSettings.Playtime + Time.deltaTime <= GameSettings.PlaytimeMax) {
			GameSettings.Playtime += Time.deltaTime; //プレイ時間のカウント
		}
	}

	/// <summary>
	/// Page state machine. Only a settled page (PageChange 16) reacts to input, and within a page
	/// the first matching branch wins, so in demo mode a key leaves for the menu before pause or
	/// results are considered. Leaving the scene takes two stages: a branch picks the target page
	/// and restarts PageChange, and once that transition settles the bottom blocks load the scene.
	/// </summary>
	void Menu(){
		if (Page == PageEnum.Play && PageChange == 16) {
			// Demo mode exits on any configured key, but only once the song position is
			// non-negative. Starting the counter at 8 shortens the transition to 8 frames.
			if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Demo && InputAnyConfiguredKey && IntegratedUnit >= 0) { //デモプレイで任意のキーが入力されたら
				Item0p = 0; //メニュー画面項目初期化
				Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
				Page = PageEnum.LoadSceneMenu; //メニューページに飛ぶ処理
				PageChange = 8; //ページ切り替えを途中から始める
				PageChangeDirection = 1; //進む
			} else if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Demo && Bar == BarEnd) {
				Item0p = 0; //メニュー画面項目初期化
				Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
				Page = PageEnum.LoadSceneMenu; //メニューページに飛ぶ処理
				PageChange = 8; //ページ切り替えを途中から始める
				PageChangeDirection = 1; //進む
			} else if ((InputPause [0] && Bar == 0 && Beat >= 1) || (InputPause [0] && Bar >= 1 && Bar < BarEnd)) { //戦闘の一拍目以降からポーズを認証する
				Item0p = 0; //メニュー画面項目初期化
				Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
				Page = PageEnum.Pause; //ポーズページに飛ぶ処理
				PageChange = 0; //ページ変化開始
				PageChangeDirection = 1; //進む
			} else if (InputAnyConfiguredKey && AfterEnd == 152) { //戦闘後
				// League credit needs operator 0 to have won, a run that is not a replay and a
				// track other than 9. The added score is side 0's sum of per-bar thousandths from
				// TotalScoreView.
				if(GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.League && GameSettings.Track != 9 && Result==ResultEnum.operator0win && !GameSettings.IsReplay){
					GameSettings.IsLeagueWon = true;
					GameSettings.LeagueCurrentScore += TotalScoreView (0);
				}
				// For tracks other than 8 and 9, the judged chart is copied element by element
				// into a new GameSettings.LogNoteOverScene, which LevelUpdate reads whenever
				// IsReplay is true.
				if(GameSettings.Track != 8 && GameSettings.Track != 9){
					GameSettings.EnableReplay = true;
					GameSettings.LogNoteOverScene = new int[3,16*BarEnd];
					for(int q = 0 ; q < 3; q++){
						for(int w = 0 ; w < 16 * BarEnd ; w++){
							GameSettings.LogNoteOverScene [q, w] = LogNote [q, w];
						}
					}
				}

				Item0p = 0; //メニュー画面項目初期化
				Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
				Page = PageEnum.LoadSceneMenu; //メニューページに飛ぶ処理
				PageChange = 0; //ページ変化開始
				PageChangeDirection = 1; //進む
			}
		}
		if (Page == PageEnum.Pause && PageChange == 16) {
			// Three entries, 0 to 2, with wrap-around. Cursor moves come first in the chain, so a
			// frame with both a direction and A only moves the cursor. Each move sets Item0pChange
			// to 0 to start its animation.
			if (InputDown [0] && Item0p < 2){ //下を押して、かつカーソルが一番下でないなら
				Item0p += 1;
				Item0pChange = 0;
			} else if (InputDown[0] && Item0p == 2) {
				Item0p = 0; //一番下で下を押すとカーソルは一番上に飛ぶ
				Item0pChange = 0;
			} else if (InputUp[0] && Item0p > 0) { //上を押して、かつカーソルが一番上でないなら
				Item0p -= 1;
				Item0pChange = 0;
			} else if (InputUp[0] && Item0p == 0) {
				Item0p = 2; //一番上で上を押すとカーソルは一番下に飛ぶ
				Item0pChange = 0;
			}

			//ポーズ画面から戦闘に戻る処理
			else if (InputA[0] && Item0p == 0) { //決定を押して、かつ再開なら
				Item0p = 0; //メニュー画面項目初期化
				Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
				Page = PageEnum.Play; //戦闘ページに戻る処理
				PageChange = 0; //ページ変化開始
				PageChangeDirection = 1; //進むことを指定する
			}else if (InputA[0] && Item0p == 1) { //決定を押して、かつリトライなら
				Item0p = 0; //メニュー画面項目初期化
				Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
				Page = PageEnum.LoadSceneBattle; //戦闘シーンを再読込する処理
				PageChange = 0; //ページ変化開始
				PageChangeDirection = 1; //進むことを指定する
			}else if (InputA[0] && Item0p == 2) { //決定を押して、かつメニューなら
				GameSettings.StoicCurrentScore = 0; //メニューに戻ったらリザルトの表示がなくなるので、ストイックスコアのアップデートを忘れないために記述
				Item0p = 0; //メニュー画面項目初期化
				Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
				Page = PageEnum.LoadSceneMenu; //メニューページに飛ぶ処理
				PageChange = 0; //ページ変化開始
				PageChangeDirection = 1; //進むことを指定する
			}else if (InputPause [0]) { //ポーズ押したら
				Item0p = 0; //メニュー画面項目初期化
				Item0pChange = 8; //メニュー画面項目の数値を変化させる場合
				Page = PageEnum.Play; //戦闘ページに戻る処理
				PageChange = 0; //ページ変化開始
				PageChangeDirection = -1; //戻ることを指定する
			}
		}

		//ページ変化が終わったあとにシーンを読み込む
		if (Page == PageEnum.LoadSceneMenu && PageChange == 16) {
			if (AfterFrame == true) { //シーン遷移のロードは、処理を一フレーム遅らせて行う
				SceneManager.LoadScene ("Menu_0");
				AfterFrame = false;
			} else {
				AfterFrame = true;
			}
		}
		if (Page == PageEnum.LoadSceneBattle && PageChange == 16) {
			if (AfterFrame == true) { //シーン遷移のロードは、処理を一フレーム遅らせて行う
				SceneManager.LoadScene ("Battle_0");
				AfterFrame = false;
			} else {
				AfterFrame = true;
			}
		}
	}

	/// <summary>
	/// Reads everything the battle needs from Resources text assets. Each asset is split into rows
	/// by '\n' and indexed by GameSettings.Track or a character number, so a missing row, a short
	/// field list or a non-numeric field throws here. BarEnd sets the size of LogNote, Lyric and
	/// both score arrays, so it is read before they are allocated.
	/// </summary>
	void ResetBattle(){ //音楽が始まるタイミングで始めにやると、音楽開始が微妙に遅れるので、Startの時点でやる
		AudioSource = ((GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/Track" + GameSettings.Track))).GetComponent<AudioSource> ();

		UnitPerBar = Music.UnitPerBar;
		UnitPerBeat = Music.UnitPerBeat;

		// Fields of the track's row: 0 is the start offset in units, 1 BarSby, 2 BarBtl, 3 and 4
		// the end bar for half and full length, 5 and 6 BarCnt for half and full length.
		UnitMinusStart = int.Parse(Resources.Load<TextAsset>("TextAsset/TrackLength").text.Split('\n')[GameSettings.Track].Split(',')[0]);
		BarSby = int.Parse(Resources.Load<TextAsset>("TextAsset/TrackLength").text.Split('\n')[GameSettings.Track].Split(',')[1]);
		BarBtl = int.Parse(Resources.Load<TextAsset>("TextAsset/TrackLength").text.Split('\n')[GameSettings.Track].Split(',')[2]);
		if (GameSettings.Length == GameSettings.LengthEnum.half) {
			BarEnd = int.Parse(Resources.Load<TextAsset>("TextAsset/TrackLength").text.Split('\n')[GameSettings.Track].Split(',')[3]);
			BarCnt = int.Parse(Resources.Load<TextAsset>("TextAsset/TrackLength").text.Split('\n')[GameSettings.Track].Split(',')[5]);
		} else 	if (GameSettings.Length == GameSettings.LengthEnum.full) {
			BarEnd = int.Parse(Resources.Load<TextAsset>("TextAsset/TrackLength").text.Split('\n')[GameSettings.Track].Split(',')[4]);
			BarCnt = int.Parse(Resources.Load<TextAsset>("TextAsset/TrackLength").text.Split('\n')[GameSettings.Track].Split(',')[6]);
			BarClr = int.Parse (Resources.Load<TextAsset> ("TextAsset/TrackLength").text.Split ('\n') [GameSettings.Track].Split (',') [3]);
		}

		//load note data of every difficulty
		LogNote = new int[3,16*BarEnd]; //3段階の難易度分、1小節16ノートで確保
		// Each chart line is one bar of 16 digit characters: 0 for no note, 1 for a note still to
		// be judged. An empty line leaves the bar at 0, and a line shorter than 16 characters
		// makes Substring throw. Judged slots are later rewritten as motion*10 + type.
		for (int j=0; j<3;j++){
			string _NoteData = Resources.Load<TextAsset>("TextAsset/Track"+GameSettings.Track+"Level"+j).text;
			for(int i=0; i < BarEnd ;i++){ //戦闘終了まで
				if (_NoteData.Split ('\n') [i] != string.Empty) {
					for (int k=0; k < 16; k++) { //1小節16ノート
						LogNote [j, 16 * i + k] = int.Parse (_NoteData.Split ('\n') [i].Substring (k, 1)); //1文字ずつ数値に変換する
					}
				}
			}
		}

		//load track name and composer name
		if (GameSettings.Length == GameSettings.LengthEnum.half) {
			// Both names are picked by track index, so each table needs an entry for every track
			// used.
			TrackInfo = TrackNames [GameSettings.Track] + " / " + ComposerNames [GameSettings.Track];
		} else if (GameSettings.Length == GameSettings.LengthEnum.full) {
			TrackInfo = TrackNames [GameSettings.Track] + " FULL / " + ComposerNames [GameSettings.Track];
		}

		// The lyric asset needs at least BarEnd lines, one per bar.
		Lyric = new string[BarEnd]; //歌詞を小節ごとに読み込む
		for(int i=0; i < BarEnd ;i++){
			Lyric[i] = Resources.Load<TextAsset>("TextAsset/Track"+GameSettings.Track+"Lyric").text.Split('\n')[i];
		}

		//fake lyrics informing battle ahead
		if(GameSettings.Track <= 7){
			for(int i=0; i < BarBtl - BarSby;i++){
				Lyric[BarSby + i] = "ステージの端へ、相手を押し込め！";
			}
		}

		//talk
		for(int i=0; i < 3; i++){
			// Each character's row in TextAsset/Talk holds three comma-separated lines, chosen for
			// each side by GameSettings.Character.
			Talk[0,i] = Resources.Load<TextAsset>("TextAsset/Talk").text.Split('\n')[GameSettings.Character[0]].Split(',')[i];
		}
		for(int i=0; i < 3; i++){
			Talk[1,i] = Resources.Load<TextAsset>("TextAsset/Talk").text.Split('\n')[GameSettings.Character[1]].Split(',')[i];
		}

		//レベル設定に応じた初期レベル
		for(int i=0; i < 2 ; i++){
			// Auto starts at level 0, like static0; LevelUpdate then recomputes auto levels every
			// frame.
			if(GameSettings.LevelChange[i] == GameSettings.LevelChangeEnum.auto){
				Level[i] = 0;
			}else if(GameSettings.LevelChange[i] == GameSettings.LevelChangeEnum.static0){
				Level[i] = 0;
			}else if(GameSettings.LevelChange[i] == GameSettings.LevelChangeEnum.static1){
				Level[i] = 1;
			}else if(GameSettings.LevelChange[i] == GameSettings.LevelChangeEnum.static2){
				Level[i] = 2;
			}
		}

		//得点関係
		LogScore = new int[BarEnd];
		LogScoreView = new int[BarEnd];

		//キャラクター背景系統の適用
		for(int c=0 ; c < 6 ; c++){
			// Fills the first six CharacterBack entries with the values 2 to 7.
			GameSettings.CharacterBack [c] = c + 2;
		}

		//背景をランダムに選ぶトラックの場合
		if (GameSettings.Track != 8) {
			LandscapeFlag = GameSettings.Track;
		} else if (GameSettings.Track == 8) {
			LandscapeFlag = UnityEngine.Random.Range (0, 8);
		}

		//set special talk of special pairs
		if(GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.League){
			if(GameSettings.Character[0] != 7 && GameSettings.Character[1] == 7){
				Talk[0,0] = Resources.Load<TextAsset>("TextAsset/TalkSpecial").text.Split('\n')[3*GameSettings.Character[0]];
				Talk[0,1] = Resources.Load<TextAsset>("TextAsset/TalkSpecial").text.Split('\n')[3*GameSettings.Character[0]+1];
				Talk[0,2] = Resources.Load<TextAsset>("TextAsset/TalkSpecial").text.Split('\n')[3*GameSettings.Character[0]+2];
			}else if(GameSettings.Character[0] == 7 && GameSettings.Character[1] == 6){
				Talk[1,0] = Resources.Load<TextAsset>("TextAsset/TalkSpecial").text.Split('\n')[18];
				Talk[1,1] = Resources.Load<TextAsset>("TextAsset/TalkSpecial").text.Split('\n')[19];
				Talk[1,2] = Resources.Load<TextAsset>("TextAsset/TalkSpecial").text.Split('\n')[20];
			}
		}
		Debug.Log (Talk [0, 0] + Talk [0, 1] + Talk [0, 2] + Talk [1, 0] + Talk [1, 1] + Talk [1, 2]);
	}

	/// <summary>
	/// Judges human presses for both sides against the chart row of each side's current Level and
	/// records the result in place, using Bar, Beat and Unit from the previous frame's GetMusic. A
	/// press changes at most one slot: the first candidate, in the order coded for the current
	/// unit, that is unjudged (1) or empty (0). It writes motion*10 + type, where type 1 to 8 grows
	/// with distance from the slot's time and 0 marks a press on an empty slot.
	/// </summary>
	void JudgePlayer(){
		for(int o=0; o < 2 ; o++){ //２人分行う必要がある

			int _InputMotion = 0; //入力が重なることもあるので、代入式で値を与える

			//対象プレイヤーが操作を受け付ける場合かつ戦闘時間内にだけ
			if (GameSettings.IsReplay == false) {
				// Input window: each side's own bars from BarSby to BarEnd-1, plus, for side 0
				// only, beat 7 units 9 to 15 of bar BarSby-1, so the first note of bar BarSby can
				// be hit early.
				if ((Page == PageEnum.Play && PageChange == 16 && Bar == BarSby - 1 && Beat == 7 && Unit >= 9 && o == 0)
					|| (Page == PageEnum.Play && PageChange == 16 && Bar >= BarSby && Bar < BarEnd)) {
					// GameSettings.Operator maps player slots to sides. If several buttons are
					// down, A wins over B, B over X and X over Y, giving motion 1 to 4.
					if ((GameSettings.Operator [o] == GameSettings.OperatorEnum.player0 && InputA [0]) || (GameSettings.Operator [o] == GameSettings.OperatorEnum.player1 && InputA [1])) {
						_InputMotion = 1;
					} else if ((GameSettings.Operator [o] == GameSettings.OperatorEnum.player0 && InputB [0]) || (GameSettings.Operator [o] == GameSettings.OperatorEnum.player1 && InputB [1])) {
						_InputMotion = 2;
					} else if ((GameSettings.Operator [o] == GameSettings.OperatorEnum.player0 && InputX [0]) || (GameSettings.Operator [o] == GameSettings.OperatorEnum.player1 && InputX [1])) {
						_InputMotion = 3;
					} else if ((GameSettings.Operator [o] == GameSettings.OperatorEnum.player0 && InputY [0]) || (GameSettings.Operator [o] == GameSettings.OperatorEnum.player1 && InputY [1])) {
						_InputMotion = 4;
					}
				}
			}

			int _InputDamage = 0;
			int _NoteType = 0;

			if (_InputMotion != 0) { //操作が行われたなら

				// On the side's own bar, units 0 to 3 try the on-beat slot Beat*2 first. A 1 there
				// is judged late by Unit (type Unit+1), and a 0 takes the press as type 0. Only if
				// that slot is already judged is the half-beat slot Beat*2+1 tried early, as type
				// 8-Unit. Example: Beat 2, Unit 3, slot 4 holding 1 writes motion*10 + 4 into slot
				// 4.
				if(Bar % 2 == o && Unit == 0){ //拍前半
					if(LogNote[Level[o],Bar*16+Beat*2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 1;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){ //次のノートの判定を行う
						_InputDamage = _InputMotion;
						_NoteType = 8;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 == o && Unit == 1){
					if(LogNote[Level[o],Bar*16+Beat*2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 2;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 7;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 == o && Unit == 2){
					if(LogNote[Level[o],Bar*16+Beat*2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 3;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 6;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 == o && Unit == 3){
					if(LogNote[Level[o],Bar*16+Beat*2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 4;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 5;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 == o && Unit == 4){
					if(LogNote[Level[o],Bar*16+Beat*2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 5;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 4;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 == o && Unit == 5){
					if(LogNote[Level[o],Bar*16+Beat*2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 6;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 3;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 == o && Unit == 6){
					if(LogNote[Level[o],Bar*16+Beat*2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 7;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 2;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 == o && Unit == 7){
					if(LogNote[Level[o],Bar*16+Beat*2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 8;
						LogNote[Level[o],Bar*16+Beat*2] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 1;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 == o && Unit == 8){ //拍後半
					if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 1;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 1){ //次の拍の頭のノートもここで判定する
						_InputDamage = _InputMotion;
						_NoteType = 8;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 == o && Unit == 9){
					if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 2;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 7;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 == o && Unit == 10){
					if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 3;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 6;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 == o && Unit == 11){
					if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 4;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(LogNote[Level[o],Bar*16+Beat*2+1] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 5;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 == o && Unit == 12){
					if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 5;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 4;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 == o && Unit == 13){
					if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 6;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 3;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 == o && Unit == 14){
					if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 7;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 2;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 == o && Unit == 15){
					if(LogNote[Level[o],Bar*16+Beat*2+1] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 8;
						LogNote[Level[o],Bar*16+Beat*2+1] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 1;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}else if(Beat != 7 && LogNote[Level[o],Bar*16+Beat*2+2] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],Bar*16+Beat*2+2] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 != o && Unit == 8 && Bar < BarEnd - 1){ //相手の小節の最後の拍で、次の自分の小節の頭のノートを判定する
					if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 8;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 != o && Unit == 9 && Bar < BarEnd - 1){
					if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 7;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 != o && Unit == 10 && Bar < BarEnd - 1){
					if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 6;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 != o && Unit == 11 && Bar < BarEnd - 1){
					if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 5;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}
				}else if(Bar % 2 != o && Unit == 12 && Bar < BarEnd - 1){
					if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 4;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}else if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 != o && Unit == 13 && Bar < BarEnd - 1){
					if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 3;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}else if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 != o && Unit == 14 && Bar < BarEnd - 1){
					if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 2;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}else if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}

				}else if(Bar % 2 != o && Unit == 15 && Bar < BarEnd - 1){
					if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 1){
						_InputDamage = _InputMotion;
						_NoteType = 1;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}else if(Beat == 7 && LogNote[Level[o],(Bar+1)*16] == 0){
						_InputDamage = _InputMotion;
						_NoteType = 0;
						LogNote[Level[o],(Bar+1)*16] = _InputDamage*10+_NoteType;
					}
				}

				// Any press that changed a slot sets the motion fields. The damage fields and the
				// score follow only when a real note was hit (type 1 to 8).
				if (_InputDamage != 0) {
					MotionType [o] = _InputDamage;
					MotionStart [o] = TotalUnit;
				}
				if (_NoteType != 0) {
					DamageType [o] = _NoteType;
					DamageStart [o] = TotalUnit;
					if (Bar % 2 == o) {
						// Score per hit is ScorePerTurnMax / notes in the bar / 20 *
						// ScoreRate[level, type-1], in integer steps. Example: with
						// ScorePerTurnMax 10000 and 8 notes, 10000/8 = 1250 and 1250/20 = 62,
						// dropping the .5, before the rate applies. The note count cannot be 0
						// here, since the slot just written keeps a nonzero ones digit.
						LogScore [Bar] += GameSettings.ScorePerTurnMax / NumberOfNote (Level[o], Bar) / 20 * GameSettings.ScoreRate [Level [o], _NoteType - 1]; //最大得点をノーツ数で分け、20分割した上でノートタイプ別の倍率を掛けて足す
					} else if (Bar %2 != o) {
						// A hit reached from the other side's bar is scored to the next bar, which
						// is this side's bar.
						LogScore [Bar + 1] += GameSettings.ScorePerTurnMax / NumberOfNote (Level[o], Bar + 1) / 20 * GameSettings.ScoreRate [Level [o], _NoteType - 1]; //オペレーター切り替わり
					}
				}
			}
		}
	}

	/// <summary>
	/// Drives the audio, converts the music clock into Bar/Beat/Unit and sets the two stretch
	/// values. The position is refreshed only on a settled Play page, so pausing freezes it along
	/// with the pitch. Past the song's end the position is held at BarEnd beat 4, which the
	/// AfterEnd counter and Menu's exit wait for.
	/// </summary>
	void GetMusic(){
		if (Bar < BarEnd) {
			if (Page == PageEnum.Play && PageChange == 16) {
				AudioSource.volume = 1;
				AudioSource.pitch = 1;
			} else {
				AudioSource.volume = 1;
				AudioSource.pitch = 0;
			}
		} else if (Bar == BarEnd && Beat <= 3) {
			// Fades out linearly over the first half of the end bar; UnitPerBar / 2 is integer
			// division. Example with 16 units per beat and 128 per bar: beat 0 unit 0 gives 1 -
			// 1/64, and beat 3 unit 15 gives 1 - 64/64 = 0.
			AudioSource.volume = 1 - (float)(Beat * UnitPerBeat + Unit + 1) / (UnitPerBar / 2); //最後の小節の前半で減衰させる
			AudioSource.pitch = 1;
		} else if (Bar == BarEnd && Beat >= 4 || Bar > BarEnd) {
			AudioSource.volume = 0;
			AudioSource.pitch = 0;
		}

		if (Bar == BarEnd && Beat == 4 && AfterEnd < 152) {
			AfterEnd += 1;
		}

		if (Page == PageEnum.Play && PageChange == 16) {
			// Music.Just is converted to units and shifted by the track's UnitMinusStart, so a
			// negative offset gives a pre-roll with a negative IntegratedUnit.
			IntegratedUnit = Music.Just.Bar * UnitPerBar + Music.Just.Beat * UnitPerBeat + Music.Just.Unit + UnitMinusStart;
			// During the pre-roll everything holds at 0. Menu and the stretch logic test
			// IntegratedUnit >= 0 to tell this apart from the real bar 0.
			if (IntegratedUnit < 0) {
				Bar = 0;
				Beat = 0;
				Unit = 0;
				TotalBeat = 0;
				TotalUnit = 0;
			} else if (IntegratedUnit >= UnitPerBar * BarEnd + UnitPerBeat * 4) { //最後の小節の４拍の長さも足す
				Bar = BarEnd;
				Beat = 4;
				Unit = 0;
				TotalBeat = BarEnd * (UnitPerBar / UnitPerBeat) + 4;
				TotalUnit = BarEnd * UnitPerBar + 4 * UnitPerBeat;
			} else {
				// Example with 16 units per beat and 128 per bar: IntegratedUnit 133 gives Bar 1,
				// Beat (133/16) % 8 = 0, Unit 5, TotalBeat 8 and TotalUnit 133. TotalUnit equals
				// IntegratedUnit whenever UnitPerBar is a multiple of UnitPerBeat.
				Bar = IntegratedUnit / UnitPerBar; //
				Beat = (IntegratedUnit / UnitPerBeat) % (UnitPerBar / UnitPerBeat); //小節内の拍
				Unit = IntegratedUnit % UnitPerBeat; //拍内のユニット
				TotalBeat = IntegratedUnit / UnitPerBeat; //拍全体でいくつ
				TotalUnit = Bar * UnitPerBar + Beat * UnitPerBeat + Unit; //ユニット全体でいくつ
			}
		}

		// The face pulse runs until unit 7 of beat 7 of bar BarEnd-1. The IntegratedUnit test
		// keeps it still during the pre-roll.
		if ((Bar < BarEnd - 1 && IntegratedUnit >= 0)
			|| (Bar == BarEnd - 1 && Beat < 7)
			|| (Bar == BarEnd - 1 && Beat == 7 && Unit <= 7)
		) {
			// Halves per unit: 0.5 at unit 0, 0.25 at unit 1, down to 0.5/128 at unit 7. Unit 15
			// gives 0.25 one unit before the next beat, and units 8 to 14 give 0.
			if (Unit >= 0 && Unit <= 7) {
				StretchFace = 0.5f; //拍前半でだんだん0に近づける
				for (int p = 0; p < Unit; p++) {
					StretchFace = StretchFace + (0f - StretchFace) / 2f;
				}
			} else if (Unit == 15) {
				StretchFace = 0.25f;
			} else {
				StretchFace = 0f;
			}
		} else {
			StretchFace = 0f;
		}

		// The character pulse runs on into the fade-out, until unit 7 of beat 3 of the end bar.
		if ((Bar < BarEnd && IntegratedUnit >= 0)
			|| (Bar == BarEnd && Beat < 3)
			|| (Bar == BarEnd && Beat == 3 && Unit <= 7)
		) {
			if (Unit >= 0 && Unit <= 7) {
				StretchCharacter = GameSettings.CharacterStretchMaxNeutral;
				for (int p = 0; p < Unit; p++) {
					StretchCharacter = StretchCharacter + (0f - StretchCharacter) / 2f;
				}
			} else if (Unit == 15) {
				StretchCharacter = 1f / 32;
			} else {
				StretchCharacter = 0f;
			}
		} else {
			StretchCharacter = 0f;
		}
	}

	/// <summary>
	/// Gives the motion for AI notes: a fixed 1 to 4 for the Only settings, otherwise a uniform
	/// pick from 1 to 4, because Random.Range with ints excludes the upper bound 5.
	/// </summary>
	int GenerateAiMotion(){
		if(GameSettings.AiBehaviour == GameSettings.AiBehaviourEnum.Only1){
			return 1;
		}else if(GameSettings.AiBehaviour == GameSettings.AiBehaviourEnum.Only2){
			return 2;
		}else if(GameSettings.AiBehaviour == GameSettings.AiBehaviourEnum.Only3){
			return 3;
		}else if(GameSettings.AiBehaviour == GameSettings.AiBehaviourEnum.Only4){
			return 4;
		}else{
			return UnityEngine.Random.Range (1, 5);
		}
	}
		
	/// <summary>
	/// Plays the AI and replay sides, rebuilds their scores and recomputes automatic levels. Auto
	/// levels restart at 0 every frame and are replayed bar by bar through all finished bars, so a
	/// level is derived from the score history rather than stored. In the current bar, AI and
	/// replay notes settle only up to the slot whose time has come, so they act exactly on the
	/// beat.
	/// </summary>
	void LevelUpdate(){
		if (GameSettings.LevelChange [0] == GameSettings.LevelChangeEnum.auto) {
			Level [0] = 0;
		}
		if (GameSettings.LevelChange [1] == GameSettings.LevelChangeEnum.auto) {
			Level [1] = 0;
		}

		//過去の小節の得点を計算し直す
		//主にレベル切り替えのタイミングを決めるため
		for (int p = 0; p < Bar; p++) {
			// When not replaying, bars with no notes at the side's level are skipped, which keeps
			// the score formula from dividing by a zero count. Replays visit every bar, and their
			// division is reached only for slots with a nonzero type.
			if (GameSettings.IsReplay == false && NumberOfNote (Level [p % 2], p) != 0
				|| GameSettings.IsReplay == true) {
				// Human bars keep the score JudgePlayer gave them; AI and replay bars are rescored
				// from scratch on every frame.
				if (GameSettings.Operator [p % 2] == GameSettings.OperatorEnum.ai || GameSettings.IsReplay == true) {
					LogScore [p] = 0;
					for (int q = 0; q < 16; q++) { //1小節16ノート
						// An unjudged AI note (value 1) is filled once with a random motion
						// and the AiSkill type. After that its value is at least 10, so a later
						// frame does not roll it again.
						if (GameSettings.IsReplay == false && LogNote [Level [p % 2], 16 * p + q] == 1) {
							// AiSkill becomes the type digit, so it sets both the damage type and
							// the score rate of every AI note.
							LogNote [Level [p % 2], 16 * p + q] = GenerateAiMotion () * 10 + GameSettings.AiSkill;
						}else if(GameSettings.IsReplay == true && GameSettings.LogNoteOverScene [Level [p % 2], 16 * p + q] >= 10){
							LogNote [Level [p % 2], 16 * p + q] = GameSettings.LogNoteOverScene [Level [p % 2], 16 * p + q];
						}
						// Slot q starts at the bar start plus q/2 beats, plus 8 units for odd
						// slots. Walking all 16 slots leaves the values of the last judged slot in
						// the bar.
						if (LogNote [Level [p % 2], 16 * p + q] >= 10) {
							if (q % 2 == 0) {
								MotionType [p % 2] = LogNote [Level [p % 2], 16 * p + q] / 10;
								MotionStart [p % 2] = UnitPerBar * p + (q / 2) * UnitPerBeat;
							} else if (q % 2 == 1) {
								MotionType [p % 2] = LogNote [Level [p % 2], 16 * p + q] / 10;
								MotionStart [p % 2] = UnitPerBar * p + (q / 2) * UnitPerBeat + 8;
							}
						}
						// Type-0 presses (ones digit 0) still set the motion but add neither
						// damage nor score.
						if (LogNote [Level [p % 2], 16 * p + q] >= 10 && LogNote [Level [p % 2], 16 * p + q] % 10 != 0) {
							if (q % 2 == 0) {
								DamageType [p % 2] = LogNote [Level [p % 2], 16 * p + q] % 10;
								DamageStart [p % 2] = UnitPerBar * p + (q / 2) * UnitPerBeat;
							} else if (q % 2 == 1) {
								DamageType [p % 2] = LogNote [Level [p % 2], 16 * p + q] % 10;
								DamageStart [p % 2] = UnitPerBar * p + (q / 2) * UnitPerBeat + 8;
							}
							LogScore [p] += GameSettings.ScorePerTurnMax / NumberOfNote (Level [p % 2], p) / 20 * GameSettings.ScoreRate [Level [p % 2], LogNote [Level [p % 2], 16 * p + q] % 10 - 1]; //最大得点をノーツ数で分け、20分割した上でノートタイプ別の倍率を掛けて足す
						}
					}
				}

				// Hysteresis on each bar's score, moving at most one level per bar. Example with
				// ScorePerTurnMax 10000: the thresholds are 10000/20*12 = 6000 and 10000/20*19 =
				// 9500. Level 0 rises above 6000; level 1 falls at 6000 or less and rises at 9500
				// or more; level 2 falls below 9500.
				if (GameSettings.LevelChange [p % 2] == GameSettings.LevelChangeEnum.auto) {
					if (Level [p % 2] == 0 && LogScore [p] > GameSettings.ScorePerTurnMax / 20 * 12) {
						Level [p % 2] = 1;
					} else if (Level [p % 2] == 1 && LogScore [p] <= GameSettings.ScorePerTurnMax / 20 * 12) {
						Level [p % 2] = 0;
					} else if (Level [p % 2] == 1 && LogScore [p] >= GameSettings.ScorePerTurnMax / 20 * 19) {
						Level [p % 2] = 2;
					} else if (Level [p % 2] == 2 && LogScore [p] < GameSettings.ScorePerTurnMax / 20 * 19) {
						Level [p % 2] = 1;
					}
				}

			}
		}
		//現在の小節のAI・リプレイ分の処理
		for (int q = 0; q < 2; q++) {
			// In the current bar, only the side that owns the bar is processed, over the same bar
			// range as JudgePlayer's input window.
			if (GameSettings.Operator [q] == GameSettings.OperatorEnum.ai || GameSettings.IsReplay == true) {
				if (Bar == BarSby - 1 && Beat == 7 && Unit >= 9 && q == 0
				    || Bar >= BarSby && Bar < BarEnd) {
					if (GameSettings.IsReplay == false && NumberOfNote (Level [q], Bar) != 0
						|| GameSettings.IsReplay == true) {
						if (Bar % 2 == q) {
							LogScore [Bar] = 0;
							// Before unit 8, slots 0 to Beat*2 are due; from unit 8 the half-beat
							// slot Beat*2+1 is due as well. Example: Beat 3, Unit 9 settles slots
							// 0 to 7. LogScore[Bar] is rebuilt from the due slots every frame.
							if (Unit <= 7) {
								for (int r = 0; r < (Beat * 2) + 1; r++) {
									if (GameSettings.IsReplay == false && LogNote [Level [q], 16 * Bar + (r)] == 1) {
										LogNote [Level [q], 16 * Bar + (r)] = GenerateAiMotion () * 10 + GameSettings.AiSkill;
									}else if(GameSettings.IsReplay == true && GameSettings.LogNoteOverScene [Level [q], 16 * Bar + (r)] >= 10){
										LogNote [Level [q], 16 * Bar + (r)] = GameSettings.LogNoteOverScene [Level [q], 16 * Bar + (r)];
									}
									if (LogNote [Level [q], 16 * Bar + (r)] >= 10) {
										if (r % 2 == 0) {
											MotionType [q] = LogNote [Level [q], 16 * Bar + (r)] / 10; //十の位のモーション
											MotionStart [q] = UnitPerBar * Bar + (r / 2) * UnitPerBeat; //release action early on 128 note
										} else if (r % 2 == 1) {
											MotionType [q] = LogNote [Level [q], 16 * Bar + (r)] / 10;
											MotionStart [q] = UnitPerBar * Bar + (r / 2) * UnitPerBeat  + 8; //release action early on 128 note
										}
									}
									if (LogNote [Level [q], 16 * Bar + (r)] >= 10 && LogNote [Level [q], 16 * Bar + (r)] % 10 != 0) {
										if (r % 2 == 0) {
											DamageType [q] = LogNote [Level [q], 16 * Bar + (r)] % 10; //一の位のノートタイプ
											DamageStart [q] = UnitPerBar * Bar + (r / 2) * UnitPerBeat; //release damage early on 128 note
										} else if (r % 2 == 1) {
											DamageType [q] = LogNote [Level [q], 16 * Bar + (r)] % 10;
											DamageStart [q] = UnitPerBar * Bar + (r / 2) * UnitPerBeat + 8; //release damage early on 128 note
										}
										LogScore [Bar] += GameSettings.ScorePerTurnMax / NumberOfNote (Level [q], Bar) / 20 * GameSettings.ScoreRate [Level [q], LogNote [Level [q], 16 * Bar + (r)] % 10 - 1]; //最大得点をノーツ数で分け、20分割した上でノートタイプ別の倍率を掛けて足す
									}
								}
							} else if (Unit >= 8) {
								for (int r = 0; r < (Beat * 2) + 2; r++) {
									if (GameSettings.IsReplay == false && LogNote [Level [q], 16 * Bar + (r)] == 1) {
										LogNote [Level [q], 16 * Bar + (r)] = GenerateAiMotion () * 10 + GameSettings.AiSkill;
									} else if(GameSettings.IsReplay == true && GameSettings.LogNoteOverScene [Level [q], 16 * Bar + (r)] >= 10){
										LogNote [Level [q], 16 * Bar + (r)] = GameSettings.LogNoteOverScene [Level [q], 16 * Bar + (r)];
									}
									if (LogNote [Level [q], 16 * Bar + (r)] >= 10) {
										if (r % 2 == 0) {
											MotionType [q] = LogNote [Level [q], 16 * Bar + (r)] / 10; //十の位のモーション
											MotionStart [q] = UnitPerBar * Bar + (r / 2) * UnitPerBeat; //release action early on 128 note
										} else if (r % 2 == 1) {
											MotionType [q] = LogNote [Level [q], 16 * Bar + (r)] / 10;
											MotionStart [q] = UnitPerBar * Bar + (r / 2) * UnitPerBeat  + 8; //release action early on 128 note
										}
									}
									if (LogNote [Level [q], 16 * Bar + (r)] >= 10 && LogNote [Level [q], 16 * Bar + (r)] % 10 != 0) {
										if (r % 2 == 0) {
											DamageType [q] = LogNote [Level [q], 16 * Bar + (r)] % 10; //一の位のノートタイプ
											DamageStart [q] = UnitPerBar * Bar + (r / 2) * UnitPerBeat; //release damage early on 128 note
										} else if (r % 2 == 1) {
											DamageType [q] = LogNote [Level [q], 16 * Bar + (r)] % 10;
											DamageStart [q] = UnitPerBar * Bar + (r / 2) * UnitPerBeat + 8; //release damage early on 128 note
										}
										LogScore [Bar] += GameSettings.ScorePerTurnMax / NumberOfNote (Level [q], Bar) / 20 * GameSettings.ScoreRate [Level [q], LogNote [Level [q], 16 * Bar + (r)] % 10 - 1]; //最大得点をノーツ数で分け、20分割した上でノートタイプ別の倍率を掛けて足す
									}
								}

							}
						}
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Turns bar scores into the shared stage position and eases the displayed position after each
	/// hit. Even bars push toward side 0 and odd bars toward side 1, and the running total is
	/// clamped after every bar, so order matters. Example with ScorePerTurnMax 10000: bars 9000, 0,
	/// 9000 clamp to 10000 after bar 2, so 5000 in bar 3 leaves 5000 rather than 13000.
	/// </summary>
	void Point(){
		int _Point = 0; //weigh of both side score
		for (int i = 0; i < BarEnd; i++) { 
			if (i % 2 == 0) {
				_Point += LogScore [i];
			} else if (i % 2 == 1) {
				_Point -= LogScore [i];
			}
			if (_Point > GameSettings.ScorePerTurnMax) {
				_Point = GameSettings.ScorePerTurnMax;
			} else if (_Point < GameSettings.ScorePerTurnMax * (-1)) {
				_Point = GameSettings.ScorePerTurnMax * (-1);
			}
		}
		// PointTrue spans ±StageLong/2, reached when one side leads by the full ScorePerTurnMax.
		PointTrue = (GameSettings.StageLong / 2f) * ((float)_Point / GameSettings.ScorePerTurnMax);
		if (Page == PageEnum.Play && PageChange == 16) {
			// Easing starts only once either side has taken damage. Each new, later damage start
			// records the current PointNow as the starting point.
			if (DamageType [0] != 0 || DamageType [1] != 0) {
				if (DamageStart [0] > DamageStart [1] && DamageStartBigger != DamageStart [0]) {
					DamageStartBigger = DamageStart [0];
					PointMoveStart = PointNow;
				}else if(DamageStart [0] < DamageStart [1] && DamageStartBigger !=  DamageStart [1]){
					DamageStartBigger = DamageStart [1];
					PointMoveStart = PointNow;
				}else if(DamageStart [0] == DamageStart [1] && DamageStartBigger !=  DamageStart [0]){
					DamageStartBigger = DamageStart [0];
					PointMoveStart = PointNow;
				}
				// Each elapsed unit halves the gap to PointTrue: half of it is closed after one
				// unit, 3/4 after two and 127/128 after seven, after which PointNow snaps to
				// PointTrue.
				if (TotalUnit - DamageStartBigger <= 7) { //ダメージ開始から7ユニットまでは徐々に近づける
					PointNow = PointMoveStart;
					for (int p = 0; p < TotalUnit - DamageStartBigger; p++) {
						PointNow = PointNow + (PointTrue - PointNow) / 2f;
					}
				} else {
					PointNow = PointTrue;
				}
				// At the clamped end position the displayed value snaps to the final one.
				if (Bar == BarEnd && Beat == 4) {
					PointNow = PointTrue;
				}
			}
		}
		//得点表示用
		for (int r = 0; r < BarEnd; r++) {
			// Thousandths of ScorePerTurnMax, truncated: 6200 out of 10000 gives 620.
			LogScoreView [r] = (int)(((float)LogScore [r] / GameSettings.ScorePerTurnMax) * 1000);
		}

		// A draw needs PointNow to be exactly 0.
		if (PointNow > 0) {
			Result = ResultEnum.operator0win;
		} else if (PointNow < 0) {
			Result = ResultEnum.operator1win;
		} else if (PointNow == 0) {
			Result = ResultEnum.draw;
		}
	}

	/// <summary>
	/// Formats a thousandths value as a percentage with one decimal; for example, 987 gives 98.7.
	/// </summary>
	public static string Score2ScoreView(int a){
		return (a/10 + "." + a%10);
	}

	/// <summary>
	/// Sums the display scores of every bar that Side owns by parity, for example bars 0, 2 and 4
	/// for side 0.
	/// </summary>
	public int TotalScoreView(int Side){
		int l = 0;
		for (int i = 0; i < BarEnd; i++) {
			if (i % 2 == Side) {
				l += LogScoreView [i];
			}
		}
		return l;
	}

	/// <summary>
	/// Counts the bar's slots whose ones digit is nonzero: unjudged notes (1) and hit notes
	/// (motion*10 + type 1 to 8). Empty slots and type-0 presses are not counted, so judging never
	/// changes the count. Example: slots 1, 0, 23, 40 count 2.
	/// </summary>
	public int NumberOfNote(int Level,int Bar){
		int l = 0;
		for (int i = 0; i < 16; i++) {
			if (LogNote [Level, Bar * 16 + i] % 10 != 0) { //ノートが存在する数
				l++;
			}
		}
		return l;
	}
}
