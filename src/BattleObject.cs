/*
 * A single MonoBehaviour animates many different parts of a beat-driven battle scene, and the
 * serialized Id decides which part an instance plays. Start first applies the credit-track filter
 * and finds the scene object named "BattleManager". It then calls the matching *Start routine,
 * which caches components and loads sprites or clips from Resources. Every frame, Update calls the
 * matching *Update routine. That routine reads the shared clock and state on BattleManager (Bar,
 * Beat, Unit, TotalUnit, PageChange, AfterEnd, Result) and the static GameSettings, then rebuilds
 * color, size, position or sprite from scratch. All roles share one set of fields, and each role
 * relies only on the fields its own Start filled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Several Ids share one routine and differ only in their last digit. Most Start routines turn that
/// digit into Side with Id % 10; for example, Id 1041 gives Side 1 for the right-hand damage
/// window.
/// </summary>
public class BattleObject : MonoBehaviour {
	private int Side;                             // 0=左, 1=右
	private int Digit;                            // ダメージの何桁目か
	private int Position;                         // アイコンの位置
	private int OtherSide;                        // 起動しているGameObjectにとっての相手側
	private bool IsBack;                          // 背景アイコンか

	/// <summary>
	/// Start and Update compare Id against fixed values with separate if statements, so an Id that
	/// matches nothing still runs ApplyCreditFlag and the BattleManager lookup but does nothing per
	/// frame.
	/// </summary>
	[SerializeField] public int Id;               // 個別の識別用ID
	/// <summary>
	/// Only IconStart reads IdIcon. Dividing by 16 gives Side, the remainder gives the slot
	/// Position, and an odd value marks a background icon; for example, IdIcon 19 gives Side 1,
	/// Position 3 and IsBack true.
	/// </summary>
	[SerializeField] public int IdIcon;
	/// <summary>
	/// ApplyCreditFlag checks this flag at the very start of Start, comparing it against whether
	/// GameSettings.Track is 9.
	/// </summary>
	public  CreditFlagEnum      CreditFlag;

	private BattleManager       BattleManager;     // 参照取得用
	private Text                Text;             // 参照取得用
	private Image               Image;            // 参照取得用
	private SpriteRenderer      SpriteRenderer;   // 参照取得用
	private RectTransform       RectTransform;    // 参照取得用
	private AudioSource         AudioSource;      // 参照取得用
	/// <summary>
	/// Each audio role sizes this array itself: the result role loads two clips, and the menu and
	/// motion roles load four each.
	/// </summary>
	private AudioClip[]         AudioClip;

	/// <summary>
	/// Every Start routine that uses Sprite allocates a new array before loading into it, so
	/// anything assigned in the inspector is replaced for those roles.
	/// </summary>
	public  Sprite[]            Sprite;
	/// <summary>
	/// Holds the size captured at Start: RectTransform.sizeDelta for UI roles, or
	/// transform.localScale for sprite roles. Update routines derive every frame's size from this
	/// value, so per-frame scaling never compounds.
	/// </summary>
	private Vector3             DefaultScale;
	/// <summary>
	/// Holds the starting anchoredPosition for UI roles, or the world position for
	/// CharacterBackStart. Offsets such as scrolling, cursor rows and digit shifts are applied
	/// relative to this value.
	/// </summary>
	public  Vector3             DefaultPosition;
	/// <summary>
	/// Holds one line of the credit text asset per bar; EndingTextUpdate indexes it directly with
	/// BattleManager.Bar.
	/// </summary>
	private string[]            Words;
	/// <summary>
	/// Starts at 0 and records the MotionStart value whose sound was last played. AudioMotionUpdate
	/// fires once per new motion start instead of once per frame.
	/// </summary>
	private int                 MotionAudioPlay;  // 最後に再生したモーションの開始値
	/// <summary>
	/// Rows 0 to 7 are picked by BattleManager.LandscapeFlag, row 8 is used from BarClr up to
	/// BarCnt, and row 9 from BarCnt on. The column is Side. LandscapeChangeUpdate borrows column 0
	/// of rows 8 and 9 as its fade tint.
	/// </summary>
	private Color[,]            EdgeColors = {
		{ new Color(0.8117647f, 0.8117647f, 0.9019608f, 1f), new Color(0.9019608f, 0.9019608f, 0.6313726f, 1f) },
		{ new Color(0.9019608f, 0.9019608f, 0.6313726f, 1f), new Color(0.8117647f, 0.8117647f, 0.9019608f, 1f) },
		{ new Color(0.6313726f, 0.9019608f, 0.7647059f, 1f), new Color(0.9490196f, 0.7607843f, 0.7607843f, 1f) },
		{ new Color(0.9490196f, 0.7607843f, 0.7607843f, 1f), new Color(0.6313726f, 0.9019608f, 0.7647059f, 1f) },
		{ new Color(0.9019608f, 0.7647059f, 0.6313726f, 1f), new Color(0.9019608f, 0.72156864f, 0.8117647f, 1f) },
		{ new Color(0.9019608f, 0.72156864f, 0.8117647f, 1f), new Color(0.9019608f, 0.7647059f, 0.6313726f, 1f) },
		{ new Color(0.8509804f, 0.8509804f, 0.8509804f, 1f), new Color(0.7019608f, 0.7019608f, 0.7019608f, 1f) },
		{ new Color(0.8509804f, 0.8509804f, 0.8509804f, 1f), new Color(0.7019608f, 0.7019608f, 0.7019608f, 1f) },
		{ new Color(0.1254902f, 0.1254902f, 0.2509804f, 1f), new Color(0.9019608f, 0.9019608f, 0.6313726f, 1f) },
		{ new Color(0.8117647f, 0.8117647f, 0.9019608f, 1f), new Color(0.9490196f, 0.9490196f, 0.9490196f, 1f) }, };
	/// <summary>
	/// Indexed by GameSettings.Track and Side in BackCoverUpdate; its eight rows cover Track values
	/// 0 through 7.
	/// </summary>
	private Color[,]            BackCoverColors = {
		{ new Color(0.8117647f, 0.8117647f, 0.9019608f, 1f), new Color(0.9019608f, 0.9019608f, 0.6313726f, 1f) },
		{ new Color(0.9019608f, 0.9019608f, 0.6313726f, 1f), new Color(0.8117647f, 0.8117647f, 0.9019608f, 1f) },
		{ new Color(0.6313726f, 0.9019608f, 0.7647059f, 1f), new Color(0.9490196f, 0.7607843f, 0.7607843f, 1f) },
		{ new Color(0.9490196f, 0.7607843f, 0.7607843f, 1f), new Color(0.6313726f, 0.9019608f, 0.7647059f, 1f) },
		{ new Color(0.9019608f, 0.7647059f, 0.6313726f, 1f), new Color(0.9019608f, 0.72156864f, 0.8117647f, 1f) },
		{ new Color(0.9019608f, 0.72156864f, 0.8117647f, 1f), new Color(0.9019608f, 0.7647059f, 0.6313726f, 1f) },
		{ new Color(0.8509804f, 0.8509804f, 0.8509804f, 1f), new Color(0.7019608f, 0.7019608f, 0.7019608f, 1f) },
		{ new Color(0.8509804f, 0.8509804f, 0.8509804f, 1f), new Color(0.7019608f, 0.7019608f, 0.7019608f, 1f) }, };
	/// <summary>
	/// Cached by CameraStart so CameraUpdate can set orthographicSize every frame.
	/// </summary>
	private Camera              Camera;
	private bool                IsPage = false;               // 対象のページか
	/// <summary>
	/// The fade helpers latch IsShown when PageChange reaches 16 (CursorCommon latches from 8). It
	/// remembers whether the element was showing when the current transition began, which decides
	/// between the fade-in and fade-out formulas.
	/// </summary>
	private bool                IsShown = false;              // 表示状態か
	/// <summary>
	/// Set by CharacterStart and CharacterBackStart for the higher Id group. Those instances draw
	/// as flattened black silhouettes once the intro reaches BarSby / 2.
	/// </summary>
	private bool                IsShadow = false;             // 影絵状態か
	public enum CreditFlagEnum { IsntCreditOnly, IsCreditOnly, Each };

	/// <summary>
	/// ApplyCreditFlag runs before anything else. If it deactivates the object, the rest of this
	/// Start still completes, but Update is no longer called for it.
	/// </summary>
	void Start() {
		ApplyCreditFlag();
		// Every routine dereferences BattleManager, so the scene must contain an object with
		// exactly this name carrying the BattleManager component.
		BattleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();

		// Each Id maps to exactly one routine below; because these are plain ifs rather than
		// else-ifs, adding an Id to two lists would run both routines.
		if( Id == 5000 ) CommonTextLeftStart();
		if( Id == 5001 ) CommonTextCenterStart();
		if( Id == 5002 ) CommonTextRightStart();
		if( Id == 5010 ) CommonLoadingBackStart();
		if( Id == 5011 ) CommonLoadingSymbolStart();
		if( Id == 4000 ) BackDarkStart();
		if( Id == 4001 ) BackDotStart();
		if( Id == 4010 ) CursorStart();
		if( Id == 4011 ) CursorBottomStart();
		if( Id == 4012 ) CursorBottomSelectStart();
		if( Id == 4030 ) TextMainStart();
		if( Id == 4020 || Id == 4021 ) TextSideStart();
		if( Id == 4040 ) TextBottomStart();
		if( Id == 4050 || Id == 4051 ) AudioMenuStart();
		if( Id == 4060 ) AudioResultStart();
		if( Id == 6000 ) EndingStaticStart();
		if( Id == 6001 ) EndingLandscapeColorStart();
		if( Id == 6002 ) EndingLandscapeLineStart();
		if( Id == 6003 ) EndingPatternStart();
		if( Id == 6004 ) EndingPortraitStart();
		if( Id == 6005 ) EndingImageBackStart();
		if( Id == 6006 ) EndingBlackStart();
		if( Id == 6007 ) EndingDotStart();
		if( Id == 6008 ) EndingImageStart();
		if( Id == 6009 ) EndingTextStart();
		if( Id == 6010 ) EndingNoteWindowStart();
		if( Id == 20 ) CameraStart();
		if( Id == 2000 ) IconStart();
		if( Id == 2060 || Id == 2061 ) LevelInfoStart();
		// Ids 0 and 1 are the two fighters and 10 and 11 their shadows; CharacterStart derives
		// Side from the last digit and IsShadow from Id >= 10.
		if( Id == 0 || Id == 1 || Id == 10 || Id == 11 ) CharacterStart();
		// The last digit (0 to 5) becomes Side and indexes GameSettings.CharacterBack. Ids from
		// 110 up draw as shadows.
		if( Id == 100 || Id == 101 || Id == 102 || Id == 103 || Id == 104 || Id == 105 || Id == 110 || Id == 111 || Id == 112 || Id == 113 || Id == 114 || Id == 115 ) CharacterBackStart();
		if( Id == 30 ) LandscapeColorStart();
		if( Id == 40 || Id == 41 ) LandscapeColorEdgeStart();
		if( Id == 70 ) LandscapeLineStart();
		if( Id == 80 ) LandscapeChangeStart();
		if( Id == 210 || Id == 211 ) AudioMotionStart();
		if( Id == 1000 || Id == 1001 ) WindowNoteStart();
		if( Id == 3000 || Id == 3001 ) TextNoteStart();
		if( Id == 1010 || Id == 1011 ) WindowFaceStart();
		if( Id == 2010 || Id == 2011 ) FaceStart();
		if( Id == 1040 || Id == 1041 ) WindowNumberDamageStart();
		// In these Ids the tens digit gives Side and the ones digit gives Digit 0 to 4; for
		// example, 2113 is the fourth glyph of the right-hand damage number.
		if( Id == 2100 || Id == 2101 || Id == 2102 || Id == 2103 || Id == 2104 || Id == 2110 || Id == 2111 || Id == 2112 || Id == 2113 || Id == 2114 ) NumberDamageStart();
		if( Id == 1020 ) WindowLyricStart();
		if( Id == 3010 ) TextLyricStart();
		if( Id == 1030 ) WindowGaugeStart();
		if( Id == 2020 ) GaugeStart();
		if( Id == 2040 ) WordInfoFullStart();
		if( Id == 2050 || Id == 2051 ) WordInfoHalfStart();
		if( Id == 2070 ) PressAnyKeyStart();
		if( Id == 2140 || Id == 2141 ) EffectStart();
		if( Id == 3030 || Id == 3031 ) TextOperatorinfoStart();
		if( Id == 3020 ) TextTrackinfoStart();
		if( Id == 60 || Id == 61 ) WeatherStart();
	}

	/// <summary>
	/// Dispatches in the same way as Start, so each *Update assumes its own *Start already cached
	/// the Image, Text, SpriteRenderer or RectTransform it uses.
	/// </summary>
	void Update() {
		if( Id == 5000 ) CommonTextLeftUpdate();
		if( Id == 5001 ) CommonTextCenterUpdate();
		if( Id == 5002 ) CommonTextRightUpdate();
		if( Id == 5010 ) CommonLoadingBackUpdate();
		if( Id == 5011 ) CommonLoadingSymbolUpdate();
		if( Id == 4000 ) BackDarkUpdate();
		if( Id == 4001 ) BackDotUpdate();
		if( Id == 4010 ) CursorUpdate();
		if( Id == 4011 ) CursorBottomUpdate();
		if( Id == 4012 ) CursorBottomSelectUpdate();
		if( Id == 4020 || Id == 4021 ) TextSideUpdate();
		if( Id == 4030 ) TextMainUpdate();
		if( Id == 4040 ) TextBottomUpdate();
		if( Id == 4050 || Id == 4051 ) AudioMenuUpdate();
		if( Id == 4060 ) AudioResultUpdate();
		if( Id == 6000 ) EndingStaticUpdate();
		if( Id == 6001 ) EndingLandscapeColorUpdate();
		if( Id == 6002 ) EndingLandscapeLineUpdate();
		if( Id == 6003 ) EndingPatternUpdate();
		if( Id == 6004 ) EndingPortraitUpdate();
		if( Id == 6005 ) EndingImageBackUpdate();
		if( Id == 6006 ) EndingBlackUpdate();
		if( Id == 6007 ) EndingDotUpdate();
		if( Id == 6008 ) EndingImageUpdate();
		if( Id == 6009 ) EndingTextUpdate();
		if( Id == 6010 ) EndingNoteWindowUpdate();
		if( Id == 20 ) CameraUpdate();
		if( Id == 2000 ) IconUpdate();
		if( Id == 2060 || Id == 2061 ) LevelInfoUpdate();
		if( Id == 0 || Id == 1 || Id == 10 || Id == 11 ) CharacterUpdate();
		if( Id == 100 || Id == 101 || Id == 102 || Id == 103 || Id == 104 || Id == 105 || Id == 110 || Id == 111 || Id == 112 || Id == 113 || Id == 114 || Id == 115 ) CharacterBackUpdate();
		if( Id == 30 ) LandscapeColorUpdate();
		if( Id == 40 || Id == 41 ) LandscapeColorEdgeUpdate();
		if( Id == 70 ) LandscapeLineUpdate();
		if( Id == 80 ) LandscapeChangeUpdate();
		if( Id == 210 || Id == 211 ) AudioMotionUpdate();
		if( Id == 1000 || Id == 1001 ) WindowNoteUpdate();
		if( Id == 1010 || Id == 1011 ) WindowFaceUpdate();
		if( Id == 1040 || Id == 1041 ) WindowNumberDamageUpdate();
		if( Id == 1020 ) WindowLyricUpdate();
		if( Id == 1030 ) WindowGaugeUpdate();
		if( Id == 2010 || Id == 2011 ) FaceUpdate();
		if( Id == 2020 ) GaugeUpdate();
		if( Id == 2100 || Id == 2101 || Id == 2102 || Id == 2103 || Id == 2104 || Id == 2110 || Id == 2111 || Id == 2112 || Id == 2113 || Id == 2114 ) NumberDamageUpdate();
		if( Id == 2040 ) WordInfoFullUpdate();
		if( Id == 2050 || Id == 2051 ) WordInfoHalfUpdate();
		if( Id == 2070 ) PressAnyKeyUpdate();
		if( Id == 2140 || Id == 2141 ) EffectUpdate();
		if( Id == 3000 || Id == 3001 ) TextNoteUpdate();
		if( Id == 3010 ) TextLyricUpdate();
		if( Id == 3020 ) TextTrackinfoUpdate();
		if( Id == 3030 || Id == 3031 ) TextOperatorinfoUpdate();
		if( Id == 60 || Id == 61 ) WeatherUpdate();
	}

	/// <summary>
	/// Normal difficulty loads one landscape chosen by GameSettings.LeagueCharacter. Hard loads a
	/// night and a morning image, and EndingStaticUpdate switches between them by bar.
	/// </summary>
	void EndingStaticStart() {
		Image = gameObject.GetComponent<Image>();
		Image.color = new Color( 1f, 1f, 1f, 1f );
		if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal ) {
			Sprite = new Sprite[ 1 ];
			Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/LandScapeColor" + GameSettings.LeagueCharacter );
		}
		else if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard ) {
			Sprite = new Sprite[ 2 ];
			Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/LandScapeColorNight" );
			Sprite[ 1 ] = Resources.Load< Sprite >( "Sprite/LandScapeColorMorning" );
		}
	}

	void EndingStaticUpdate() {
		if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal ) Image.sprite = Sprite[ 0 ];
		else if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard ) {
			// In Hard, bars up to 51 show the night image and bars from 52 on show the morning
			// image. Any difficulty other than Normal or Hard leaves the sprite untouched.
			if( BattleManager.Bar <= 51 ) Image.sprite = Sprite[ 0 ];
			else if( BattleManager.Bar >= 52 ) Image.sprite = Sprite[ 1 ];
		}
	}

	/// <summary>
	/// Slots 0 to 7 hold the numbered landscapes, and slot 8 holds the night variant that Hard mode
	/// substitutes.
	/// </summary>
	void EndingLandscapeColorStart() {
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[ 9 ];
		for( int i=0; i<8; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/LandScapeColor" + i );
		Sprite[ 8 ] = Resources.Load< Sprite >( "Sprite/LandScapeColorNight" );
	}

	/// <summary>
	/// Alpha is set to 1 first and cleared only in the final else. Bar / 4 groups 1, 2, 4, 5, 7, 8,
	/// 10 and 11 (bars 4 to 11, 16 to 23, 28 to 35 and 40 to 47) each show a landscape, while bars
	/// 0 to 3, 12 to 15, 24 to 27, 36 to 39 and 48 on stay hidden.
	/// </summary>
	void EndingLandscapeColorUpdate() {
		Image.color = new Color( 1f, 1f, 1f, 1f );
		if( BattleManager.Bar / 4 == 1 ) Image.sprite = Sprite[ 0 ];
		else if( BattleManager.Bar / 4 == 2 ) Image.sprite = Sprite[ 1 ];
		else if( BattleManager.Bar / 4 == 4 ) Image.sprite = Sprite[ 2 ];
		else if( BattleManager.Bar / 4 == 5 ) Image.sprite = Sprite[ 3 ];
		else if( BattleManager.Bar / 4 == 7 ) Image.sprite = Sprite[ 4 ];
		else if( BattleManager.Bar / 4 == 8 ) Image.sprite = Sprite[ 5 ];
		else if( BattleManager.Bar / 4 == 10 ) Image.sprite = Sprite[ 6 ];
		else if( BattleManager.Bar / 4 == 11 ) Image.sprite = Sprite[ 7 ];
		else Image.color = new Color( 1f, 1f, 1f, 0f );
		// The alpha check tells whether one of the visible groups matched this frame; only then
		// does Hard mode replace the picture with the night sprite.
		if( Image.color == new Color( 1f, 1f, 1f, 1f ) && GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard ) Image.sprite = Sprite[ 8 ];
	}

	/// <summary>
	/// DefaultPosition is captured so that EndingLandscapeLineUpdate can scroll relative to it
	/// instead of accumulating movement across frames.
	/// </summary>
	void EndingLandscapeLineStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultPosition = RectTransform.anchoredPosition;
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[ 8 ];
		for( int i=0; i<8; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/LandScapeLine" + i );
	}

	/// <summary>
	/// Uses the same Bar / 4 group map as EndingLandscapeColorUpdate, so each line drawing appears
	/// together with its matching color landscape.
	/// </summary>
	void EndingLandscapeLineUpdate() {
		Image.color = new Color( 1f, 1f, 1f, 1f );
		if( BattleManager.Bar / 4 == 1 ) {
			Image.sprite = Sprite[ 0 ];
			// Scrolls left by 7.5390625 for every unit elapsed since the start of the four-bar
			// group. With UnitPerBar 128 and UnitPerBeat 16, Bar 5, Beat 2, Unit 3 gives 128 + 32
			// + 3 = 163 units, a shift of about 1228.87.
			RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 7.5390625f * ( ( BattleManager.Bar % 4 ) * BattleManager.UnitPerBar + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ), DefaultPosition.y, DefaultPosition.z );
		}
		else if( BattleManager.Bar / 4 == 2 ) {
			Image.sprite = Sprite[ 1 ];
			RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 7.5390625f * ( ( BattleManager.Bar % 4 ) * BattleManager.UnitPerBar + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ), DefaultPosition.y, DefaultPosition.z );
		}
		else if( BattleManager.Bar / 4 == 4 ) {
			Image.sprite = Sprite[ 2 ];
			RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 7.5390625f * ( ( BattleManager.Bar % 4 ) * BattleManager.UnitPerBar + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ), DefaultPosition.y, DefaultPosition.z );
		}
		else if( BattleManager.Bar / 4 == 5 ) {
			Image.sprite = Sprite[ 3 ];
			RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 7.5390625f * ( ( BattleManager.Bar % 4 ) * BattleManager.UnitPerBar + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ), DefaultPosition.y, DefaultPosition.z );
		}
		else if( BattleManager.Bar / 4 == 7 ) {
			Image.sprite = Sprite[ 4 ];
			RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 7.5390625f * ( ( BattleManager.Bar % 4 ) * BattleManager.UnitPerBar + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ), DefaultPosition.y, DefaultPosition.z );
		}
		else if( BattleManager.Bar / 4 == 8 ) {
			Image.sprite = Sprite[ 5 ];
			RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 7.5390625f * ( ( BattleManager.Bar % 4 ) * BattleManager.UnitPerBar + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ), DefaultPosition.y, DefaultPosition.z );
		}
		else if( BattleManager.Bar / 4 == 10 ) {
			Image.sprite = Sprite[ 6 ];
			RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 7.5390625f * ( ( BattleManager.Bar % 4 ) * BattleManager.UnitPerBar + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ), DefaultPosition.y, DefaultPosition.z );
		}
		else if( BattleManager.Bar / 4 == 11 ) {
			Image.sprite = Sprite[ 7 ];
			RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 7.5390625f * ( ( BattleManager.Bar % 4 ) * BattleManager.UnitPerBar + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ), DefaultPosition.y, DefaultPosition.z );
		}
		else Image.color = new Color( 1f, 1f, 1f, 0f );
		// In Hard mode a visible line drawing is drawn at half alpha over the night landscape.
		if( Image.color == new Color( 1f, 1f, 1f, 1f ) && GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard ) Image.color = new Color( 1f, 1f, 1f, 0.5f );
	}

	/// <summary>
	/// Loads eight full-screen patterns that EndingPatternUpdate shows at half alpha.
	/// </summary>
	void EndingPatternStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[ 8 ];
		for( int i=0; i<8; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/PatternFull" + i );
	}

	/// <summary>
	/// Bar / 2 values 6, 7, 12, 13, 18, 19, 24 and 25 cover bars 12 to 15, 24 to 27, 36 to 39 and
	/// 48 to 51. These are the bar spans the landscape routines leave hidden, and each pair of bars
	/// gets its own sprite.
	/// </summary>
	void EndingPatternUpdate() {
		Image.color = new Color( 1f, 1f, 1f, 0.5f );
		if( BattleManager.Bar / 2 == 6 ) Image.sprite = Sprite[ 0 ];
		else if( BattleManager.Bar / 2 == 7 ) Image.sprite = Sprite[ 1 ];
		else if( BattleManager.Bar / 2 == 12 ) Image.sprite = Sprite[ 2 ];
		else if( BattleManager.Bar / 2 == 13 ) Image.sprite = Sprite[ 3 ];
		else if( BattleManager.Bar / 2 == 18 ) Image.sprite = Sprite[ 4 ];
		else if( BattleManager.Bar / 2 == 19 ) Image.sprite = Sprite[ 5 ];
		else if( BattleManager.Bar / 2 == 24 ) Image.sprite = Sprite[ 6 ];
		else if( BattleManager.Bar / 2 == 25 ) Image.sprite = Sprite[ 7 ];
		else Image.color = new Color( 1f, 1f, 1f, 0f );
	}

	/// <summary>
	/// Loads eight portraits that are shown on the same bar map as the patterns.
	/// </summary>
	void EndingPortraitStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[ 8 ];
		for( int i=0; i<8; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/PortraitFull" + i );
	}

	/// <summary>
	/// Same bar map as EndingPatternUpdate, but at full alpha; for example, bars 12 and 13 show
	/// portrait 0 and bars 14 and 15 show portrait 1.
	/// </summary>
	void EndingPortraitUpdate() {
		Image.color = new Color( 1f, 1f, 1f, 1f );
		if( BattleManager.Bar / 2 == 6 ) Image.sprite = Sprite[ 0 ];
		else if( BattleManager.Bar / 2 == 7 ) Image.sprite = Sprite[ 1 ];
		else if( BattleManager.Bar / 2 == 12 ) Image.sprite = Sprite[ 2 ];
		else if( BattleManager.Bar / 2 == 13 ) Image.sprite = Sprite[ 3 ];
		else if( BattleManager.Bar / 2 == 18 ) Image.sprite = Sprite[ 4 ];
		else if( BattleManager.Bar / 2 == 19 ) Image.sprite = Sprite[ 5 ];
		else if( BattleManager.Bar / 2 == 24 ) Image.sprite = Sprite[ 6 ];
		else if( BattleManager.Bar / 2 == 25 ) Image.sprite = Sprite[ 7 ];
		else Image.color = new Color( 1f, 1f, 1f, 0f );
	}

	/// <summary>
	/// Loads one group picture that EndingImageBackUpdate reveals at the end of the sequence.
	/// </summary>
	void EndingImageBackStart() {
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[ 1 ];
		Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/CharacterAll" );
	}

	void EndingImageBackUpdate() {
		Image.color = new Color( 1f, 1f, 1f, 1f );
		// The picture appears from bar 61 on and stays fully visible.
		if( BattleManager.Bar >= 61 ) Image.sprite = Sprite[ 0 ];
		else Image.color = new Color( 1f, 1f, 1f, 0f );
	}

	/// <summary>
	/// sizeDelta is stored at Start, but EndingImageUpdate uses only its z value, because the
	/// displayed size comes from the sprite.
	/// </summary>
	void EndingImageStart() {
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[ 1 ];
		Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/veryOKLogo1080" );
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
	}

	/// <summary>
	/// The image exists only during bar 60; every other bar sets alpha to 0.
	/// </summary>
	void EndingImageUpdate() {
		Image.color = new Color( 1f, 1f, 1f, 1f );
		if( BattleManager.Bar == 60 ) {
			Image.sprite = Sprite[ 0 ];
			// SetNativeSize followed by a division by three runs every frame during bar 60, so the
			// shown size stays one third of the sprite's pixel size and never shrinks further.
			Image.SetNativeSize();
			RectTransform.sizeDelta = new Vector3( RectTransform.sizeDelta.x / 3f, RectTransform.sizeDelta.y / 3f, DefaultScale.z );
		}
		else {
			Image.color = new Color( 1f, 1f, 1f, 0f );
		}
		// Fades in over the first half of beat 0 (Unit 0 gives 0.125, Unit 7 gives 1). It fades
		// out over the second half of beat 7 (Unit 8 gives 0.875, Unit 15 gives 0).
		if( BattleManager.Bar == 60 && BattleManager.Beat == 0 && BattleManager.Unit <= 7 ) {
			Image.color = new Color( 1f, 1f, 1f, 0.125f * ( BattleManager.Unit + 1 ) );
		}
		else if( BattleManager.Bar == 60 && BattleManager.Beat == 7 && BattleManager.Unit >= 8 ) {
			Image.color = new Color( 1f, 1f, 1f, 0.125f * ( 15 - BattleManager.Unit ) );
		}
	}

	/// <summary>
	/// A static black overlay at fixed alpha. Its Update is empty, so the color set here stays for
	/// the object's lifetime.
	/// </summary>
	void EndingBlackStart() {
		Sprite = new Sprite[ 1 ];
		Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/ColorBlack" );
		Image = gameObject.GetComponent<Image>();
		Image.sprite = Sprite[ 0 ];
		Image.color = new Color( 1f, 1f, 1f, 0.2509804f );
	}

	/// <summary>
	/// Intentionally does nothing; EndingBlackStart sets the only state this role needs.
	/// </summary>
	void EndingBlackUpdate() {

	}


	void EndingDotStart() {
		Sprite = new Sprite[ 1 ];
		Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/ColorDot" );
		Image = gameObject.GetComponent<Image>();
		Image.sprite = Sprite[ 0 ];
		Image.color = new Color( 1f, 1f, 1f, 0.015686275f );
	}

	void EndingDotUpdate() {

	}


	/// <summary>
	/// Splits the credit text on newline only, giving one entry per bar. The asset needs at least
	/// BarEnd + 1 lines because EndingTextUpdate indexes it by Bar.
	/// </summary>
	void EndingTextStart() {
		Words = Resources.Load<TextAsset>("TextAsset/Credit").text.Split( new char[]{'\n'} );
		Text = gameObject.GetComponent< Text >();
	}

	void EndingTextUpdate() {
		// Literal <br> markers in a line become real line breaks, which lets a single bar's entry
		// span several rows.
		Text.text = Words[ BattleManager.Bar ].Replace( "<br>", "\n" );
		Text.color = new Color( 1f, 1f, 1f, 1f );
		// Fades out over the second half of beat 7 when the next bar's text differs; for example,
		// Unit 12 gives alpha 0.375. The Bar < BarEnd test keeps the Bar + 1 lookup inside the
		// range this routine expects.
		if( BattleManager.Bar < BattleManager.BarEnd && Words[ BattleManager.Bar ] != Words[ BattleManager.Bar + 1 ]
			&& BattleManager.Beat == 7 && BattleManager.Unit >= 8 ) {
			Text.color = new Color( 1f, 1f, 1f, 0.125f * ( 15 - BattleManager.Unit ) );
		}
		else if( BattleManager.Bar >= 1 && Words[ BattleManager.Bar ] != Words[ BattleManager.Bar - 1 ]
			&& BattleManager.Beat == 0  && BattleManager.Unit <= 7 ) { 
			// Fades in over the first half of beat 0 when this bar's text differs from the
			// previous bar's. Bar >= 1 prevents a lookup at index -1.
			Text.color = new Color( 1f, 1f, 1f, 0.125f * ( BattleManager.Unit + 1 ) );
		}
	}

	/// <summary>
	/// Captures the full window size so that EndingNoteWindowUpdate can open and close it
	/// horizontally from that size.
	/// </summary>
	void EndingNoteWindowStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		Image = gameObject.GetComponent<Image>();
		DefaultScale = RectTransform.sizeDelta;
	}

	/// <summary>
	/// Hidden before BarSby - 1. It opens during beat 7 of that bar, stays full through the bars
	/// before BarEnd, and closes during beat 0 of BarEnd. After beat 0 of BarEnd it stays
	/// collapsed.
	/// </summary>
	void EndingNoteWindowUpdate() {
		if( BattleManager.Bar < BattleManager.BarSby - 1 ) {
			RectTransform.sizeDelta = new Vector3( 0f, 0f, 0f );
		}
		else if( BattleManager.Bar == BattleManager.BarSby - 1 ) {
			// The width grows in sixteenths: Unit 0 gives 1/16 of the full width and Unit 15 gives
			// the full width just before BarSby starts.
			if( BattleManager.Beat == 7 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 16f * ( BattleManager.Unit + 1 ), DefaultScale.y, DefaultScale.z );
			}
			else {
				RectTransform.sizeDelta = new Vector3( 0f, 0f, 0f );
			}
		}
		else if( BattleManager.Bar >= BattleManager.BarSby && BattleManager.Bar < BattleManager.BarEnd ) {
			RectTransform.sizeDelta = DefaultScale;
		}
		else if( BattleManager.Bar == BattleManager.BarEnd ) {
			// Mirrors the opening: Unit 0 gives 15/16 of the width and Unit 15 gives 0.
			if( BattleManager.Beat == 0 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 16f * ( 15 - BattleManager.Unit ), DefaultScale.y, DefaultScale.z );
			}
			else {
				RectTransform.sizeDelta = new Vector3( 0f, 0f, 0f );
			}
		}
	}

	/// <summary>
	/// Slot 0 is the daytime landscape chosen by LandscapeFlag. Slots 1 and 2 are the night and
	/// morning images, used only in the full-length mode.
	/// </summary>
	void LandscapeColorStart() {
		Sprite = new Sprite[ 3 ];
		Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/LandscapeColor" + BattleManager.LandscapeFlag );
		Sprite[ 1 ] = Resources.Load< Sprite >( "Sprite/LandscapeColorNight" );
		Sprite[ 2 ] = Resources.Load< Sprite >( "Sprite/LandscapeColorMorning" );
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	void LandscapeColorUpdate() {
		// In full length, bars from BarClr up to BarCnt show night and bars from BarCnt on show
		// morning; half length uses the daytime sprite throughout.
		if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar >= BattleManager.BarClr && BattleManager.Bar < BattleManager.BarCnt ) SpriteRenderer.sprite = Sprite[ 1 ];
		else if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar >= BattleManager.BarCnt ) SpriteRenderer.sprite = Sprite[ 2 ];
		else SpriteRenderer.sprite = Sprite[ 0 ];
	}

	/// <summary>
	/// Side picks the column of EdgeColors for this edge strip.
	/// </summary>
	void LandscapeColorEdgeStart() {
		Side = Id % 10;
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	void LandscapeColorEdgeUpdate() {
		// Uses the same phase rule as LandscapeColorUpdate, so the edge tint changes on the same
		// bar as the landscape. LandscapeFlag must stay within 0 to 7 to index the table.
		if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar >= BattleManager.BarClr && BattleManager.Bar < BattleManager.BarCnt ) SpriteRenderer.color = EdgeColors[ 8, Side ];
		else if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar >= BattleManager.BarCnt ) SpriteRenderer.color = EdgeColors[ 9, Side ];
		else SpriteRenderer.color = EdgeColors[ BattleManager.LandscapeFlag, Side ];
	}

	/// <summary>
	/// The line sprite is chosen once from LandscapeFlag; LandscapeLineUpdate changes only its
	/// alpha.
	/// </summary>
	void LandscapeLineStart() {
		Sprite = new Sprite[ 1 ];
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/LandscapeLine" + BattleManager.LandscapeFlag );
		SpriteRenderer.sprite = Sprite[ 0 ];
	}

	void LandscapeLineUpdate() {
		// During the night span of full length the lines dim to alpha 0.25, and everywhere else
		// they are opaque.
		if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar >= BattleManager.BarClr && BattleManager.Bar < BattleManager.BarCnt ) SpriteRenderer.color = new Color( 1f, 1f, 1f, 0.25f );
		else if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar >= BattleManager.BarCnt ) SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
		else SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
	}

	/// <summary>
	/// A full-screen tint that flashes around the two landscape changes.
	/// </summary>
	void LandscapeChangeStart() {
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	void LandscapeChangeUpdate() {
		// Fades in over the bar before BarClr with alpha (elapsed units + 1) / 128, then fades out
		// over BarClr with (UnitPerBar - elapsed - 1) / 128. With UnitPerBeat 16, Beat 3 Unit 4
		// gives 53 × 0.0078125 ≈ 0.414. The same pattern repeats around BarCnt using row 9.
		if(      GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar == BattleManager.BarClr - 1 )
			SpriteRenderer.color = new Color( EdgeColors[ 8, 0 ].r, EdgeColors[ 8, 0 ].g, EdgeColors[ 8, 0 ].b, 0.0078125f * ( ( BattleManager.Beat * BattleManager.UnitPerBeat ) + BattleManager.Unit + 1 ) );
		else if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar == BattleManager.BarClr )
			SpriteRenderer.color = new Color( EdgeColors[ 8, 0 ].r, EdgeColors[ 8, 0 ].g, EdgeColors[ 8, 0 ].b, 0.0078125f * ( BattleManager.UnitPerBar - ( BattleManager.Beat * BattleManager.UnitPerBeat ) - BattleManager.Unit - 1 ) );
		else if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar == BattleManager.BarCnt - 1 )
			SpriteRenderer.color = new Color( EdgeColors[ 9, 0 ].r, EdgeColors[ 9, 0 ].g, EdgeColors[ 9, 0 ].b, 0.0078125f * ( ( BattleManager.Beat * BattleManager.UnitPerBeat ) + BattleManager.Unit + 1 ) );
		else if( GameSettings.Length == GameSettings.LengthEnum.full && BattleManager.Bar == BattleManager.BarCnt )
			SpriteRenderer.color = new Color( EdgeColors[ 9, 0 ].r, EdgeColors[ 9, 0 ].g, EdgeColors[ 9, 0 ].b, 0.0078125f * ( BattleManager.UnitPerBar - ( BattleManager.Beat * BattleManager.UnitPerBeat ) - BattleManager.Unit - 1 ) );
		else SpriteRenderer.color = new Color( 0f, 0f, 0f, 0f );
	}

	/// <summary>
	/// Two weather layers are used: Side 0 shows outside the night span and Side 1 shows inside it.
	/// </summary>
	void WeatherStart() {
		Side = Id % 10;
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	void WeatherUpdate() {
		// Layer 0 is hidden for LandscapeFlag 0 and 5 and fully shown in half length. In full
		// length it fades out over BarClr - 2, stays hidden through BarCnt, and fades back in over
		// BarCnt + 1. A Length that is neither half nor full leaves the color unchanged.
		if( Side == 0 ) {
			if( BattleManager.LandscapeFlag == 0 || BattleManager.LandscapeFlag == 5 ) {
				SpriteRenderer.color = new Color( 1f, 1f, 1f, 0f );
			} else if( GameSettings.Length == GameSettings.LengthEnum.half ) {
				SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
			} else if( GameSettings.Length == GameSettings.LengthEnum.full ) {
				if(      BattleManager.Bar <= BattleManager.BarClr - 3 ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
				} else if( BattleManager.Bar == BattleManager.BarClr - 2 ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 0.0078125f * ( BattleManager.UnitPerBar - ( BattleManager.Beat * BattleManager.UnitPerBeat ) - BattleManager.Unit - 1 ) );
				} else if( BattleManager.Bar >= BattleManager.BarClr - 1  && BattleManager.Bar <= BattleManager.BarCnt ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 0f );
				} else if( BattleManager.Bar == BattleManager.BarCnt + 1 ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 0.0078125f * ( ( BattleManager.Beat * BattleManager.UnitPerBeat ) + BattleManager.Unit + 1 ) );
				} else if( BattleManager.Bar >= BattleManager.BarCnt + 2 ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
				}
			}
		}
		// Layer 1 mirrors layer 0 inside the night span. It fades in over BarClr + 1, stays opaque
		// through BarCnt - 3, and fades out over BarCnt - 2, so the two layers never fade at the
		// same time.
		if( Side == 1 ) {
			if(      GameSettings.Length == GameSettings.LengthEnum.half ) {
				SpriteRenderer.color = new Color( 1f, 1f, 1f, 0f );
			} else if( GameSettings.Length == GameSettings.LengthEnum.full ) {
				if(      BattleManager.Bar <= BattleManager.BarClr ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 0f );
				} else if( BattleManager.Bar == BattleManager.BarClr + 1 ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 0.0078125f * ( ( BattleManager.Beat * BattleManager.UnitPerBeat ) + BattleManager.Unit + 1 ) );
				} else if( BattleManager.Bar >= BattleManager.BarClr + 2 && BattleManager.Bar <= BattleManager.BarCnt - 3 ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
				} else if( BattleManager.Bar == BattleManager.BarCnt - 2 ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 0.0078125f * ( BattleManager.UnitPerBar - ( BattleManager.Beat * BattleManager.UnitPerBeat ) - BattleManager.Unit - 1 ) );
				} else if( BattleManager.Bar >= BattleManager.BarCnt - 1 ) {
					SpriteRenderer.color = new Color( 1f, 1f, 1f, 0f );
				}
			}
		}
	}

	// 音
	void AudioResultStart() {
		// Slot 0 and slot 1 are the two result jingles; AudioResultUpdate picks one by who won.
		AudioClip = new AudioClip[ 2 ];
		AudioClip[ 0 ] = Resources.Load< AudioClip >( "AudioClip/Result0" );
		AudioClip[ 1 ] = Resources.Load< AudioClip >( "AudioClip/Result1" );
		AudioSource = gameObject.GetComponent< AudioSource >();
	}

	void AudioResultUpdate() {
		// Works only during BarEnd, keyed on the post-end counter AfterEnd.
		if( BattleManager.Bar == BattleManager.BarEnd ) {
			// The clip is chosen and played on the frame where AfterEnd equals exactly 60, so it
			// starts once per result.
			if( BattleManager.AfterEnd == 60 ) {
				// Two humans hear clip 0 unless the match is a draw. Human against AI hears clip 0
				// only when the human side wins, and AI against AI always hears clip 1. Operator
				// pairs not listed here keep whatever clip the source already held.
				if(      GameSettings.Operator[ 0 ] == GameSettings.OperatorEnum.player0 && GameSettings.Operator[ 1 ] == GameSettings.OperatorEnum.player1 ) {
					if( BattleManager.Result != BattleManager.ResultEnum.draw ) AudioSource.clip = AudioClip[ 0 ];
					else AudioSource.clip = AudioClip[ 1 ];
				}
				else if( GameSettings.Operator[ 0 ] == GameSettings.OperatorEnum.player0 && GameSettings.Operator[ 1 ] == GameSettings.OperatorEnum.ai ) {
					if( BattleManager.Result == BattleManager.ResultEnum.operator0win ) AudioSource.clip = AudioClip[ 0 ];
					else AudioSource.clip = AudioClip[ 1 ];
				}
				else if( GameSettings.Operator[ 0 ] == GameSettings.OperatorEnum.ai && GameSettings.Operator[ 1 ] == GameSettings.OperatorEnum.player0 ) {
					if( BattleManager.Result == BattleManager.ResultEnum.operator1win ) AudioSource.clip = AudioClip[ 0 ];
					else AudioSource.clip = AudioClip[ 1 ];
				}
				else if( GameSettings.Operator[ 0 ] == GameSettings.OperatorEnum.ai && GameSettings.Operator[ 1 ] == GameSettings.OperatorEnum.ai )    AudioSource.clip = AudioClip[ 1 ];
				AudioSource.Play();
			}
			// Volume is 0 before frame 60, ramps in sixteenths from 60 to 75 (60 gives 0.0625, 75
			// gives 1), then holds at 1.
			if(      BattleManager.AfterEnd <= 59 ) AudioSource.volume = 0;
			else if( BattleManager.AfterEnd >= 60 && BattleManager.AfterEnd <= 75 ) AudioSource.volume = 0.0625f * ( BattleManager.AfterEnd - 59 );
			else AudioSource.volume = 1;
		}
	}

	// 共通
	void ApplyCreditFlag() {
		// IsCreditOnly objects are switched off unless Track is 9, and IsntCreditOnly objects are
		// switched off when Track is 9; Each objects are never switched off here.
		if(    ( CreditFlag == CreditFlagEnum.IsCreditOnly && GameSettings.Track != 9 )
			|| ( CreditFlag == CreditFlagEnum.IsntCreditOnly && GameSettings.Track == 9 ) ) { gameObject.SetActive( false ); }
	}

	void CommonTextLeftStart() {
		Text = gameObject.GetComponent< Text >();
		Text.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] ); 
	}

	/// <summary>
	/// The network suffix is added only after news has been received. BuildType value 0 and Trial
	/// produce the two formats, and any other build type leaves the text unchanged.
	/// </summary>
	void CommonTextLeftUpdate() {
		string networkState = string.Empty;
		if( GameSettings.NewsReceived ) networkState = " Network OK";
		// Casting BuildType to int compares against the enum's first underlying value instead of
		// naming it.
		if(      ( int )GameSettings.BuildType == 0 ) Text.text = GameSettings.Version + " " + GameSettings.BuildTarget + networkState;
		else if( GameSettings.BuildType == GameSettings.BuildTypeEnum.Trial  ) Text.text = GameSettings.Version + " Trial " + GameSettings.BuildTarget + networkState;
	}

	void CommonTextCenterStart() {
		Text = gameObject.GetComponent< Text >();
		Text.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] ); 
	}

	void CommonTextCenterUpdate() {
		Text.text = Mathf.RoundToInt( BattleManager.TestFps ) + " FPS";
	}

	void CommonTextRightStart() {
		Text = gameObject.GetComponent< Text >();
		Text.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] ); 
	}

	void CommonTextRightUpdate() {
		// Splits GameSettings.Playtime seconds into hours, minutes and seconds, each zero-padded
		// to two digits; for example, 3725 gives "Playtime 01 : 02 : 05". PadLeft never truncates,
		// so 100 hours or more prints three digits.
		Text.text = "Playtime " + ( ( int )   ( GameSettings.Playtime / 3600f ) ).ToString().PadLeft( 2, '0' ) + " : "
									+ ( ( int ) ( GameSettings.Playtime % 3600f / 60f ) ).ToString().PadLeft( 2, '0' ) + " : "
									+ ( ( int ) ( ( GameSettings.Playtime % 3600f ) % 60f ) ).ToString().PadLeft( 2, '0' );
	}

	void CommonLoadingBackStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
	}

	/// <summary>
	/// Shows a loading curtain that opens vertically when a load page arrives and closes when it
	/// leaves. After the page settles it shrinks away during the first beat of the song.
	/// </summary>
	void CommonLoadingBackUpdate() {
		// IsPage is recomputed every frame from the current page, and it is true only for the two
		// scene-loading pages.
		if( BattleManager.Page == BattleManager.PageEnum.LoadSceneBattle || BattleManager.Page == BattleManager.PageEnum.LoadSceneMenu ) IsPage = true; else IsPage = false;
		// IsShown updates at PageChange 16 before the branches below run, so the settled frame
		// already uses the new state.
		if(      IsPage && BattleManager.PageChange == 16 ) IsShown = true;
		if( !IsPage && BattleManager.PageChange == 16 )     IsShown = false;
		if(       IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 )  Image.color = new Color( 1f, 1f, 1f, 0f );
		// Entering the load page: height grows in eighths from PageChange 8 (1/8) to 15 (full).
		if(       IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) { Image.color = new Color( 1f, 1f, 1f, 1f ); RectTransform.sizeDelta = new Vector3( DefaultScale.x, DefaultScale.y * 1f / 8f * ( BattleManager.PageChange - 7 ), 0f ); }
		// Leaving a shown load page: height shrinks from full at PageChange 0 to 1/8 at PageChange
		// 7.
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) { Image.color = new Color( 1f, 1f, 1f, 1f ); RectTransform.sizeDelta = new Vector3( DefaultScale.x, DefaultScale.y * 1f / 8f * ( 8 - BattleManager.PageChange ), 0f ); }
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 )  Image.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 )  Image.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		if(  IsPage && BattleManager.PageChange == 16 ) { Image.color = new Color( 1f, 1f, 1f, 1f ); RectTransform.sizeDelta = DefaultScale; }
		// While settled off the load page, the curtain stays full before the song clock starts
		// (IntegratedUnit < 0). During beat 0 of bar 0 it shrinks in sixteenths (Unit 0 full, Unit
		// 15 gives 1/16), and after that it is cleared.
		if( !IsPage && BattleManager.PageChange == 16 ) {
			if(      BattleManager.IntegratedUnit < 0 ) { Image.color = new Color( 1f, 1f, 1f, 1f ); RectTransform.sizeDelta = DefaultScale; }
			else if( BattleManager.Bar == 0 && BattleManager.Beat == 0 ) { Image.color = new Color( 1f, 1f, 1f, 1f ); RectTransform.sizeDelta = new Vector3( DefaultScale.x, DefaultScale.y * 1f / 16f * ( 16 - BattleManager.Unit ), 0f ); }
			else { Image.color = new Color( 0f, 0f, 0f, 0f ); }
	    }
	}

	void CommonLoadingSymbolStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
	}

	/// <summary>
	/// Follows the same page rules as CommonLoadingBackUpdate, but this symbol shrinks and fades
	/// instead of opening vertically.
	/// </summary>
	void CommonLoadingSymbolUpdate() {
		if( BattleManager.Page == BattleManager.PageEnum.LoadSceneBattle || BattleManager.Page == BattleManager.PageEnum.LoadSceneMenu ) IsPage = true; else IsPage = false;
		if( IsPage && BattleManager.PageChange == 16 ) IsShown = true;
		if( !IsPage && BattleManager.PageChange == 16 ) IsShown = false;
		if(       IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 )  Image.color = new Color( 1f, 1f, 1f, 0f );
		// Entering: at PageChange 8 the size is 15/8 of the default and alpha is 1/8; at 15 the
		// size is the default and alpha is 1. The symbol settles inward while it appears.
		if(       IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) { Image.color = new Color( 1f, 1f, 1f, 0.125f * ( BattleManager.PageChange - 7 ) ); RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( 23 - BattleManager.PageChange ), DefaultScale.y * 1f / 8f * ( 23 - BattleManager.PageChange ), 0f ); }
		// Leaving: PageChange 0 gives the default size at alpha 1, and 7 gives 15/8 size at alpha
		// 1/8, which reverses the entry.
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) { Image.color = new Color( 1f, 1f, 1f, 0.125f * ( 8 - BattleManager.PageChange ) ); RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( 8 + BattleManager.PageChange ), DefaultScale.y * 1f / 8f * ( 8 + BattleManager.PageChange ), 0f ); }
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 )  Image.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 )  Image.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		if( IsPage && BattleManager.PageChange == 16 ) { Image.color = new Color( 1f, 1f, 1f, 1f ); RectTransform.sizeDelta = DefaultScale; }
		if( !IsPage && BattleManager.PageChange == 16 ) {
			// After the song clock starts, beat 0 of bar 0 grows the symbol from 16/16 to 31/16 of
			// its size while fading alpha from 1 to 1/16.
			if(      BattleManager.IntegratedUnit < 0 ) { Image.color = new Color( 1f, 1f, 1f, 1f ); RectTransform.sizeDelta = DefaultScale; }
			else if( BattleManager.Bar == 0 && BattleManager.Beat == 0 ) { Image.color = new Color( 1f, 1f, 1f, 0.0625f * ( 16 - BattleManager.Unit )); RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 16f * ( 16 + BattleManager.Unit ), DefaultScale.y * 1f / 16f * ( 16 + BattleManager.Unit ), 0f ); }
			else { Image.color = new Color( 0f, 0f, 0f, 0f ); }
	    }
	}

	/// <summary>
	/// The shared fade for Image roles. Callers must set IsPage just before calling, and they set
	/// the PageChange 16 color themselves afterwards.
	/// </summary>
	void ImageCommon( float MaxAlpha ) {
		// IsShown changes only when the transition settles, so the whole 0 to 15 sweep uses the
		// state from before it.
		if(      IsPage && BattleManager.PageChange == 16 ) IsShown = true;
		if( !IsPage && BattleManager.PageChange == 16 ) IsShown = false;
		if(  IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		// Fade-in: alpha grows from MaxAlpha/8 at PageChange 8 to MaxAlpha at 15. For example,
		// MaxAlpha 0.5 at PageChange 11 gives 0.25.
		if(  IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Image.color = new Color( 1f, 1f, 1f, MaxAlpha / 8f * ( BattleManager.PageChange - 7 ) );
		if(  IsPage &&  IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Image.color = new Color( 1f, 1f, 1f, 1f );
		if(  IsPage &&  IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Image.color = new Color( 1f, 1f, 1f, 1f );
		// Fade-out: alpha falls from 7/8 of MaxAlpha at PageChange 0 to 0 at 7. An element already
		// shown on a page that stays current is set to alpha 1 instead.
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Image.color = new Color( 1f, 1f, 1f, MaxAlpha / 8f * ( 7 - BattleManager.PageChange ) );
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Image.color = new Color( 1f, 1f, 1f, 0f );
	}

	/// <summary>
	/// The same fade rules as ImageCommon, applied to Text.color for text roles.
	/// </summary>
	void TextCommon( float MaxAlpha ) {
		if(      IsPage && BattleManager.PageChange == 16 ) IsShown = true;
		if( !IsPage && BattleManager.PageChange == 16 ) IsShown = false;
		if(  IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Text.color = new Color( 1f, 1f, 1f, 0f );
		if(  IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Text.color = new Color( 1f, 1f, 1f, MaxAlpha / 8f * ( BattleManager.PageChange - 7 ) );
		if(  IsPage &&  IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Text.color = new Color( 1f, 1f, 1f, 1f );
		if(  IsPage &&  IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Text.color = new Color( 1f, 1f, 1f, 1f );
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Text.color = new Color( 1f, 1f, 1f, MaxAlpha / 8f * ( 7 - BattleManager.PageChange ) );
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Text.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Text.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Text.color = new Color( 1f, 1f, 1f, 0f );
	}

	/// <summary>
	/// The shared cursor animation for Image roles whose callers set IsPage first. The cursor
	/// widens or narrows toward its default width depending on PageChangeDirection, and it rides
	/// the selected row via Item0p.
	/// </summary>
	void CursorCommon() {
		// Unlike ImageCommon, this latches IsShown as soon as the incoming half starts (PageChange
		// >= 8), so the cursor switches formulas halfway through the transition.
		if( IsPage &&  BattleManager.PageChange >= 8 ) IsShown = true;
		if( !IsPage &&  BattleManager.PageChange >= 8 ) IsShown = false;
		if( IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		if( IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) {
			// Direction 1 grows the width from 1/8 at PageChange 8 to full at 15. Direction -1
			// narrows from 15/8 to full, so the cursor settles from the opposite side.
			if( BattleManager.PageChangeDirection == 1 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( BattleManager.PageChange - 7 ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( BattleManager.PageChange - 7 ) );
			}
			if( BattleManager.PageChangeDirection == -1 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( 23 - BattleManager.PageChange ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( BattleManager.PageChange - 7 ) );
			}
		}
		// For the outgoing half while shown, direction 1 stretches the width from 9/8 to 2 times
		// the default as it fades out. Direction -1 shrinks it from 7/8 to 0, with alpha falling
		// from 7/8 to 0 in both cases.
		if( IsPage &&  IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) {
			if( BattleManager.PageChangeDirection == 1 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( 8 + BattleManager.PageChange + 1 ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( 7 - BattleManager.PageChange ) );
			}
			if( BattleManager.PageChangeDirection == -1 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( 7 - BattleManager.PageChange ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( 7 - BattleManager.PageChange ) );
			}
		}
		if( IsPage &&  IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) {
			if( BattleManager.PageChangeDirection == 1 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( BattleManager.PageChange - 7 ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( BattleManager.PageChange - 7 ) );
			}
			if( BattleManager.PageChangeDirection == -1 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( 23 - BattleManager.PageChange ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( BattleManager.PageChange - 7 ) );
			}
		}
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) {
			if( BattleManager.PageChangeDirection == 1 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( 8 + BattleManager.PageChange + 1 ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( 7 - BattleManager.PageChange ) );
			}
			if( BattleManager.PageChangeDirection == -1 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( 7 - BattleManager.PageChange ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( 7 - BattleManager.PageChange ) );
			}
		}
		if( !IsPage &&  IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		if( !IsPage && !IsShown && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		// Once settled, Item0pChange counts the frames of a selection move and 8 means settled.
		// Width and alpha grow as (Item0pChange + 1) / 8; for example, 3 gives half width at alpha
		// 0.5.
		if( IsPage && BattleManager.PageChange == 16 ) {
			if( BattleManager.Item0pChange != 8 ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 8f * ( BattleManager.Item0pChange + 1 ), DefaultScale.y, DefaultScale.z );
				Image.color = new Color( 1f, 1f, 1f, 0.125f * ( BattleManager.Item0pChange + 1 ) );
			}
			else {
				Image.color = new Color( 1f, 1f, 1f, 1f );
				RectTransform.sizeDelta = DefaultScale;
				Image.color = new Color( 1f, 1f, 1f, 1f );
			}
		}
		if( !IsPage && BattleManager.PageChange == 16 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		// Each menu row is 72 units below the previous one. Applying this from PageChange 8 puts
		// the cursor on the selected row before it becomes visible.
		if( IsPage && BattleManager.PageChange >= 8 ) RectTransform.anchoredPosition = new Vector3( DefaultPosition.x, DefaultPosition.y - BattleManager.Item0p * 72, DefaultPosition.z );
	}

	void BackDarkStart() {
		Image = gameObject.GetComponent<Image>();
	}

	/// <summary>
	/// The dimming overlay belongs to both the Pause and Result pages.
	/// </summary>
	void BackDarkUpdate() {
		if( BattleManager.Page == BattleManager.PageEnum.Pause || BattleManager.Page == BattleManager.PageEnum.Result ) IsPage = true; else IsPage = false;
		// ImageCommon handles the transition frames, and the two lines after it pin the settled
		// alpha because ImageCommon leaves PageChange 16 to its callers.
		ImageCommon( 0.5019608f );
		if( IsPage && BattleManager.PageChange == 16 ) Image.color = new Color( 1f, 1f, 1f, 0.5019608f );
		if( !IsPage && BattleManager.PageChange == 16 ) Image.color = new Color( 1f, 1f, 1f, 0f );
	}

	void BackDotStart() {
		Image = gameObject.GetComponent<Image>();
	}

	void BackDotUpdate() {
		if( BattleManager.Page == BattleManager.PageEnum.Pause || BattleManager.Page == BattleManager.PageEnum.Result ) IsPage = true; else IsPage = false;
		ImageCommon( 0.007843138f );
		if( IsPage && BattleManager.PageChange == 16 ) Image.color = new Color( 1f, 1f, 1f, 0.007843138f );
		if( !IsPage && BattleManager.PageChange == 16 ) Image.color = new Color( 1f, 1f, 1f, 0f );
	}

	void CursorStart() {
		Image = gameObject.GetComponent<Image>();
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		DefaultPosition = RectTransform.anchoredPosition;
	}

	void CursorUpdate() {
		if(BattleManager.Page == BattleManager.PageEnum.Pause) IsPage = true; else IsPage = false;
		CursorCommon();
	}

	void CursorBottomStart() {
		Image = gameObject.GetComponent<Image>();
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		DefaultPosition = RectTransform.anchoredPosition;
	}

	void CursorBottomUpdate() {
		if( BattleManager.Page == BattleManager.PageEnum.Result ) IsPage = true; else IsPage = false;
		CursorCommon();
	}

	void CursorBottomSelectStart() {
		Image = gameObject.GetComponent<Image>();
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		DefaultPosition = RectTransform.anchoredPosition;
	}

	void CursorBottomSelectUpdate() {
		if( BattleManager.Page == BattleManager.PageEnum.LoadSceneBattleConfirm || BattleManager.Page == BattleManager.PageEnum.LoadSceneMenuConfirm ) IsPage = true; else IsPage = false;
		CursorCommon();
	}

	void TextMainStart() {
		Text = gameObject.GetComponent<Text>();
	}

	/// <summary>
	/// The main menu text belongs to the Pause page. Its fade goes through TextCommon, and the
	/// settled color is pinned below.
	/// </summary>
	void TextMainUpdate() {
		if(BattleManager.Page == BattleManager.PageEnum.Pause) IsPage = true; else IsPage = false;
		TextCommon( 1f );
		if( IsPage && BattleManager.PageChange == 16 ) Text.color = new Color( 1f, 1f, 1f, 1f );
		if( !IsPage && BattleManager.PageChange == 16 ) Text.color = new Color( 1f, 1f, 1f, 0f );
		// The three menu lines are written from PageChange 8 on so they are already in place while
		// the text fades in. Replays, Tracks 8 and 9, and all other tracks each get their own
		// third option.
		if( IsPage && BattleManager.PageChange >= 8 ) {
			if( GameSettings.IsReplay ) {
				Text.text = "リプレイを再開する\nリプレイの最初から\nメニュー画面に戻る";
			}
			else if( GameSettings.Track == 8 || GameSettings.Track == 9 ) {
				Text.text = "トラックを再開する\nトラックの最初から\nトラックをスキップ";
			}
			else {
				Text.text = "トラックを再開する\nトラックの最初から\nメニュー画面に戻る";
			}
		}
	}

	void TextSideStart() {
		Text = gameObject.GetComponent<Text>();
		Side = Id % 10;
	}

	/// <summary>
	/// Intentionally empty: this role keeps its authored text and color, and only Side is recorded
	/// at Start.
	/// </summary>
	void TextSideUpdate() {

	}

	void TextBottomStart() {
		Text = gameObject.GetComponent<Text>();
	}

	/// <summary>
	/// The bottom text belongs to the Result page, and its fixed caption is written from PageChange
	/// 8 on.
	/// </summary>
	void TextBottomUpdate() {
		if( BattleManager.Page == BattleManager.PageEnum.Result ) IsPage = true; else IsPage = false;
		TextCommon( 1f );
		if( IsPage && BattleManager.PageChange == 16 ) Text.color = new Color( 1f, 1f, 1f, 1f );
		if( !IsPage && BattleManager.PageChange == 16 ) Text.color = new Color( 1f, 1f, 1f, 0f );
		if( IsPage && BattleManager.PageChange >= 8 ) { Text.text = "超OK"; }
	}

    // 音
    void AudioMenuStart() {
		// Only the clips at indices 0 and 3 are played by AudioMenuUpdate.
		AudioSource = gameObject.GetComponent< AudioSource >();
		AudioClip = new AudioClip[4];
		AudioClip[ 0 ] = Resources.Load< AudioClip >( "AudioClip/Character0Motion0" );
		AudioClip[ 1 ] = Resources.Load< AudioClip >( "AudioClip/Character0Motion1" );
		AudioClip[ 2 ] = Resources.Load< AudioClip >( "AudioClip/Character0Motion2" );
		AudioClip[ 3 ] = Resources.Load< AudioClip >( "AudioClip/Character0Motion3" );
		Side = Id % 10;
	}

    /// <summary>
    /// Only the Side 0 instance plays sounds, so a pair of menu audio objects never doubles a cue.
    /// </summary>
    void AudioMenuUpdate() {
		// Clip 0 is played on the frame where a cursor move starts, which is when Item0pChange
		// equals 0.
		if( Side == 0 && BattleManager.Item0pChange == 0 ) AudioSource.PlayOneShot( AudioClip[ 0 ] );
		if( Side == 0 ) {
			// In Demo mode the page cue plays at PageChange 8. Otherwise it plays at PageChange 0,
			// except on Track 9 during BarEnd. Because && binds tighter than ||, the else-if reads
			// as (Track != 9 and PageChange 0) or (Track 9 and PageChange 0 and Bar not BarEnd).
			if(      GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Demo && BattleManager.PageChange == 8 ) AudioSource.PlayOneShot( AudioClip[ 3 ] );
			else if( GameSettings.Track != 9 && BattleManager.PageChange == 0 || GameSettings.Track == 9 && BattleManager.PageChange == 0 && BattleManager.Bar != BattleManager.BarEnd ) AudioSource.PlayOneShot( AudioClip[ 3 ] );
		}
    }

    /// <summary>
    /// Clip 0 is shared by all characters, and clips 1 to 3 come from this side's
    /// GameSettings.Character. MotionType values 1 to 4 select clips 0 to 3.
    /// </summary>
    void AudioMotionStart() {
		Side = Id % 10;
		AudioSource = gameObject.GetComponent<AudioSource>();
		AudioClip = new AudioClip[ 4 ];
		AudioClip[ 0 ] = Resources.Load< AudioClip >( "AudioClip/Character0Motion0" );
		for( int i=0; i<3; i++ ) AudioClip[ i + 1 ] = Resources.Load< AudioClip >( "AudioClip/Character" + GameSettings.Character[ Side ] + "Motion" + ( i + 1 ) );
	}

	void AudioMotionUpdate() {
		// A sound plays only when a motion is active and its MotionStart differs from the last one
		// played. Without this check the clip would restart every frame of the motion.
		if( BattleManager.MotionType[ Side ] != 0 && BattleManager.MotionStart[ Side ] != MotionAudioPlay ) {
			AudioSource.Stop();
			// Stop runs before PlayOneShot, so a new motion sound cuts off the previous one from
			// this source.
			AudioSource.PlayOneShot( AudioClip[ BattleManager.MotionType[ Side ] - 1 ] );
			MotionAudioPlay = BattleManager.MotionStart[ Side ];
		}
	}

	// 背景
	void CharacterBackStart() {
		// Side (0 to 5) picks the background character from GameSettings.CharacterBack. Ids from
		// 110 up become shadows.
		Side = Id % 10;
		if( Id >= 110 ) IsShadow = true;
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		Sprite = new Sprite[6];
		Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.CharacterBack[ Side ] + "Newtral" );
		Sprite[ 5 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.CharacterBack[ Side ] + "Damage" );
		for( int i=0; i<4; i++ ) Sprite[ i + 1 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.CharacterBack[ Side ] + "Motion" + ( i + 1 ) );
		DefaultPosition = gameObject.transform.position;
		DefaultScale = gameObject.transform.localScale;
	}

	/// <summary>
	/// Starts each frame from the neutral sprite and scale, then layers facing, the motion squash
	/// and the shadow tint on top.
	/// </summary>
	void CharacterBackUpdate() {
		SpriteRenderer.sprite = Sprite[ 0 ];
		// Faces toward the current battle point BattleManager.PointNow. When x equals PointNow,
		// the previous flip is kept.
		if(      gameObject.transform.position.x < BattleManager.PointNow ) SpriteRenderer.flipX = false;
		else if( BattleManager.PointNow < gameObject.transform.position.x ) SpriteRenderer.flipX = true;
		// Every background character reacts to the motion of side 0 (MotionType[0]), regardless of
		// its own Side. The reaction lasts for 11 units after the motion starts.
		if( BattleManager.MotionType[ 0 ] != 0 && BattleManager.TotalUnit - BattleManager.MotionStart[ 0 ] <= 11 ) {
			SpriteRenderer.sprite = Sprite[ 1 ];
			gameObject.transform.localScale = new Vector3( DefaultScale.x + GameSettings.CharacterStretchMaxMotion / 4f, DefaultScale.y - GameSettings.CharacterStretchMaxMotion / 4f, DefaultScale.z );
			// The squash starts at CharacterStretchMaxMotion / 4 and is halved once per elapsed
			// unit. For example, a 0.2 maximum starts at +0.05 in x and is down to +0.0125 after
			// two units.
			for( int i=0; i< BattleManager.TotalUnit - BattleManager.MotionStart[ 0 ]; i++ )
				gameObject.transform.localScale = new Vector3( gameObject.transform.localScale.x + ( DefaultScale.x - gameObject.transform.localScale.x ) / 2, gameObject.transform.localScale.y + ( DefaultScale.y - gameObject.transform.localScale.y ) / 2, DefaultScale.z );
	    }
		else {
			// When no motion is active, the idle breathing follows BattleManager.StretchCharacter
			// at a quarter strength.
			gameObject.transform.localScale = new Vector3( DefaultScale.x + BattleManager.StretchCharacter / 4f, DefaultScale.y - BattleManager.StretchCharacter / 4f, DefaultScale.z );
		}
		if( IsShadow ) {
			// The silhouette tint starts at BarSby / 2; before that, a shadow keeps the color it
			// was authored with.
			if( BattleManager.Bar >= BattleManager.BarSby / 2 )
				SpriteRenderer.color = new Color( 0f, 0f, 0f, GameSettings.CommonAlpha[ 0 ] );
			gameObject.transform.localScale = new Vector3( gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z );
		}
	}

	/// <summary>
	/// OtherSide is the opponent index, used to look up the damage that affects this fighter.
	/// </summary>
	void CharacterStart() {
		Side = Id % 10;
		// Only two sides exist, so any Side other than 0 is treated as side 1.
		if( Side == 0 ) OtherSide = 1; else OtherSide = 0;
		if( Id >= 10 ) IsShadow = true;
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		Sprite = new Sprite[6];
		// A DifferentColor other than None loads the underscore variants of the same sprite names.
		if( GameSettings.DifferentColor[ Side ] == GameSettings.DifferentColorEnum.None ) {
			Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.Character[ Side ] + "Newtral" );
			Sprite[ 5 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.Character[ Side ] + "Damage" );
			for( int i=0; i<4; i++ ) Sprite[ i + 1 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.Character[ Side ] + "Motion" + ( i + 1 ) );
		} else {
			Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.Character[ Side ] + "_Newtral" );
			Sprite[ 5 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.Character[ Side ] + "_Damage" );
			for( int i=0; i<4; i++ ) Sprite[ i + 1 ] = Resources.Load< Sprite >( "Sprite/Character" + GameSettings.Character[ Side ] + "_Motion" + ( i + 1 ) );
		}
	}

	/// <summary>
	/// Places the fighter each frame and picks its sprite: hidden off-screen before the entrance,
	/// sliding in at the entrance beat, then following the battle point. Damage takes priority over
	/// motion, and motion takes priority over idle.
	/// </summary>
	void CharacterUpdate() {
		if( Side == 0 ) {
			// The default position is off-screen at x -16 with a fully transparent color; the
			// branches below override it once the entrance bar is reached.
			gameObject.transform.position = new Vector3( -16f, -3.5f, 0f );
			SpriteRenderer.color = new Color( 0f, 0f, 0f, 0f );
			// During beat 0 of bar BarSby / 2, the fighter slides from -16 toward
			// -CharacterDistance, halving the gap Unit + 1 times. With a distance of 4, Unit 0
			// gives x -10 and Unit 1 gives -7.
			if( BattleManager.Bar == BattleManager.BarSby / 2 && BattleManager.Beat == 0 ) {
				gameObject.transform.position = new Vector3( -16f, -3.5f, 0f );
				SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
				for( int i=0; i < BattleManager.Unit + 1; i++) gameObject.transform.position = new Vector3( gameObject.transform.position.x + ( GameSettings.CharacterDistance * -1f - gameObject.transform.position.x ) / 2, -3.5f, 0f );
		    }
		    else if( BattleManager.Bar >= BattleManager.BarSby / 2 ) {
				// After the entrance beat, the fighter stays CharacterDistance left of the moving
				// battle point PointNow.
				gameObject.transform.position = new Vector3( BattleManager.PointNow - GameSettings.CharacterDistance, -3.5f, 0f );
				SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
			}
		}
		if( Side == 1 ) {
			gameObject.transform.position = new Vector3( +16f, -3.5f, 0f );
			SpriteRenderer.color = new Color( 0f, 0f, 0f, 0f );
			if( BattleManager.Bar == BattleManager.BarSby / 2 && BattleManager.Beat == 0 ) {
				gameObject.transform.position = new Vector3( 16f, -3.5f, 0f );
				SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
				for( int i=0; i < BattleManager.Unit + 1; i++ ) gameObject.transform.position = new Vector3( gameObject.transform.position.x + ( GameSettings.CharacterDistance * +1f - gameObject.transform.position.x ) / 2, -3.5f, 0f );
		    }
		    else if( BattleManager.Bar >= BattleManager.BarSby / 2 ) {
				gameObject.transform.position = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance, -3.5f, 0f );
				SpriteRenderer.color = new Color( 1f, 1f, 1f, 1f );
			}
		}
		// The side whose parity matches the bar draws on top (sorting order 1), so the two
		// fighters swap layering every bar.
		if( BattleManager.Bar % 2 == Side) SpriteRenderer.sortingOrder = 1; else SpriteRenderer.sortingOrder = 0;
		// When the other side's DamageType is nonzero and began within the last 11 units, this
		// fighter shows its damage sprite at unit scale, overriding any motion.
		if( BattleManager.DamageType[ OtherSide ] != 0 && BattleManager.TotalUnit - BattleManager.DamageStart[ OtherSide ] <= 11 ) {
			SpriteRenderer.sprite = Sprite[ 5 ];
			gameObject.transform.localScale = new Vector3( 1f, 1f, 1f );
		} else if( BattleManager.MotionType[ Side ] != 0 && BattleManager.TotalUnit - BattleManager.MotionStart[ Side ] <= 11 ) {
			// MotionType 1 to 4 indexes the motion sprites in slots 1 to 4 directly.
			SpriteRenderer.sprite = Sprite[ BattleManager.MotionType[ Side ] ];
			// The motion starts squashed by CharacterStretchMaxMotion. Each elapsed unit halves
			// the deviation from scale 1, so after 4 units about 1/16 remains.
			gameObject.transform.localScale = new Vector3( 1f + ( GameSettings.CharacterStretchMaxMotion ), 1f - ( GameSettings.CharacterStretchMaxMotion ), 1f );
			for( int i=0; i < BattleManager.TotalUnit - BattleManager.MotionStart[ Side ]; i++ )
				gameObject.transform.localScale = new Vector3( gameObject.transform.localScale.x + ( 1f - gameObject.transform.localScale.x ) / 2, gameObject.transform.localScale.y + ( 1f - gameObject.transform.localScale.y ) / 2, 1f );
	    }
		else {
			// The entrance beat shows the first motion sprite instead of the neutral one.
			if(      BattleManager.Bar == BattleManager.BarSby / 2 && BattleManager.Beat == 0 ) {
				SpriteRenderer.sprite = Sprite[ 1 ];
			}
			else {
				SpriteRenderer.sprite = Sprite[ 0 ];
			}
			// From AfterEnd 136 on, the winner shows motion sprite 1, while the loser and both
			// sides in a draw show the damage sprite.
			if( BattleManager.AfterEnd >= 136 ) {
				if(      Side == 0 && BattleManager.Result == BattleManager.ResultEnum.operator0win
					|| Side == 1 && BattleManager.Result == BattleManager.ResultEnum.operator1win ) SpriteRenderer.sprite = Sprite[ 1 ];
				else SpriteRenderer.sprite = Sprite[ 5 ];
			}
			// The idle breathing applies StretchCharacter at full strength, widening x and
			// shortening y by the same amount.
			gameObject.transform.localScale = new Vector3( 1f + ( BattleManager.StretchCharacter ), 1f - ( BattleManager.StretchCharacter ), 1f );
		}
		// Runs after all scale choices so the shadow copies whatever pose the fighter has this
		// frame.
		if( IsShadow ) {
			if( BattleManager.Bar >= BattleManager.BarSby / 2 )
				SpriteRenderer.color = new Color( 0f, 0f, 0f, GameSettings.CommonAlpha[ 0 ] );
			// Flattens the silhouette to a quarter of the fighter's height.
			gameObject.transform.localScale = new Vector3( gameObject.transform.localScale.x, 0.25f * gameObject.transform.localScale.y, gameObject.transform.localScale.z );
		}
	}

	/// <summary>
	/// Loads four hit effects. OtherSide picks the opponent whose damage triggers this side's
	/// effect.
	/// </summary>
	void EffectStart() {
		Side = Id % 10;
		if( Side == 0 ) OtherSide = 1; else OtherSide = 0;
		Sprite = new Sprite[4];
		for( int i=0; i<4; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/Effect" + i );
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		DefaultScale = gameObject.transform.localScale;
	}

	/// <summary>
	/// Draws a hit burst over this fighter, at the same x as the fighter but at y 0.
	/// </summary>
	void EffectUpdate() {
		if( Side == 0 ) gameObject.transform.position = new Vector3( BattleManager.PointNow - GameSettings.CharacterDistance, 0, 0f );
		if( Side == 1 ) gameObject.transform.position = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance, 0, 0f );
		// Sorting orders 3 and 4 keep the effects above both fighters, which use 0 and 1, while
		// still alternating by bar like the fighters do.
		if( BattleManager.Bar % 2 == Side) SpriteRenderer.sortingOrder = 4; else SpriteRenderer.sortingOrder = 3;
		// Uses the same damage window as CharacterUpdate, so the effect and the damage sprite
		// appear together.
		if( BattleManager.DamageType[ OtherSide ] != 0 && BattleManager.TotalUnit - BattleManager.DamageStart[ OtherSide ] <= 11 ) {
			// The effect sprite comes from the opponent's MotionType, where 1 to 4 map to Effect0
			// to Effect3.
			SpriteRenderer.sprite = Sprite[ BattleManager.MotionType[ OtherSide ] - 1 ];
			SpriteRenderer.color = new Color( 1f, 1f, 1f, .25f );
            gameObject.transform.localScale = DefaultScale;
			// For each elapsed unit the scale halves its gap to 1.25 times the default and alpha
			// halves its gap to 0.125. After one unit the scale is 1.125x and alpha is 0.1875.
			for( int i=0; i < BattleManager.TotalUnit - BattleManager.DamageStart[ OtherSide ]; i++ ) {
				gameObject.transform.localScale = new Vector3( gameObject.transform.localScale.x + ( DefaultScale.x * 1.25f - gameObject.transform.localScale.x ) / 2, gameObject.transform.localScale.y + ( DefaultScale.y * 1.25f - gameObject.transform.localScale.y ) / 2, 1f );
				SpriteRenderer.color = new Color( 1f, 1f, 1f, SpriteRenderer.color.a + ( .125f - SpriteRenderer.color.a ) / 2 );
		    }
		} else SpriteRenderer.color = new Color( 0f, 0f, 0f, 0f );
	}

	/// <summary>
	/// Caches the Camera so CameraUpdate can drive its zoom through orthographicSize.
	/// </summary>
	void CameraStart() {
		Camera = gameObject.GetComponent<Camera>();
	}

	/// <summary>
	/// Runs three sections: the intro before BarSby, the battle from BarSby to BarEnd, and the
	/// ending at BarEnd. The first two blend with page transitions, and the last follows AfterEnd.
	/// </summary>
	void CameraUpdate() {
		// Before the song clock starts, the camera holds a tight close-up at (0, -3) with size
		// 1.5.
		if( BattleManager.IntegratedUnit < 0 ) {
			gameObject.transform.position = new Vector3( 0f, -3f, 0f );
			Camera.orthographicSize = 1.5f;
		}
		// The intro zooms from 13.5 toward 4.5 over the first half of the intro, then holds at 4.5
		// until BarSby.
		if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarSby ) {
			float cameraSize = 13.5f;
			Vector3 distance = new Vector3( 0f, 0f, 0f );
			if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarSby / 2 ) {
				// The size falls linearly by 9 across UnitPerBar × BarSby / 2 units. Halfway
				// through that span it is 9.
				for( int i=0; i < BattleManager.TotalUnit; i++ ) cameraSize = 13.5f - 9f / ( BattleManager.UnitPerBar * BattleManager.BarSby / 2 ) * BattleManager.TotalUnit;
				distance = new Vector3( 0f, 0f, 0f );
			}
			else {
				cameraSize = 4.5f;
				distance = new Vector3( 0f, 0f, 0f );
			}
			// PageChange 0..7 is the outgoing half of a transition, 8..15
			// the incoming half, and 16 means settled. The camera holds the wide 13.5 view first,
			// then eases toward the play framing.
			if(      BattleManager.Page == BattleManager.PageEnum.Play && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) {
				gameObject.transform.position = new Vector3( 0f, 0f, 0f );
				Camera.orthographicSize = 13.5f;
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Play && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) {
				// Blends from the wide overview toward the target framing in eighths. PageChange 8
				// gives 1/8 of the way, and 15 gives 7/8.
				gameObject.transform.position = new Vector3( distance.x / 8f * ( BattleManager.PageChange - 7 ), distance.y / 8f * ( BattleManager.PageChange - 7 ), 0f );
				Camera.orthographicSize = 13.5f + ( cameraSize - 13.5f ) / 8f * ( BattleManager.PageChange - 7 );
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Play && BattleManager.PageChange == 16 ) {
				gameObject.transform.position = distance;
				Camera.orthographicSize = cameraSize;
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Pause && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) {
				// Pausing blends back out to the overview, reaching it at PageChange 7 as
				// (PageChange + 1) / 8.
				gameObject.transform.position = new Vector3( distance.x + ( 0f - distance.x ) / 8f * ( BattleManager.PageChange + 1 ), distance.y + ( 0f - distance.y ) / 8f * ( BattleManager.PageChange + 1 ), 0f );
				Camera.orthographicSize = cameraSize + ( 13.5f - cameraSize ) / 8f * ( BattleManager.PageChange + 1 );
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Pause && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) {
				gameObject.transform.position = new Vector3( 0f, 0f, 0f );
				Camera.orthographicSize = 13.5f;
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Pause && BattleManager.PageChange == 16 ) {
				gameObject.transform.position = new Vector3( 0f, 0f, 0f );
				Camera.orthographicSize = 13.5f;
			}
			else if( BattleManager.Page == BattleManager.PageEnum.LoadSceneMenu && GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Demo ) {
				gameObject.transform.position = distance;
				Camera.orthographicSize = cameraSize;
			}
			else {
				gameObject.transform.position = new Vector3( 0f, 0f, 0f );
				Camera.orthographicSize = 13.5f;
			}
		}
		// During battle the camera centers on the fighter whose turn it is: even bars frame the
		// left fighter and odd bars the right. Around each bar line it pans by repeated halving.
		if( BattleManager.Bar >= BattleManager.BarSby && BattleManager.Bar < BattleManager.BarEnd ) {
			float cameraSize = 4.5f;
			Vector3 distance = new Vector3( 0f, 0f, 0f );
			// On the first battle bar it eases from the origin toward the left fighter, halving
			// the distance once per unit over the first four units.
			if(      BattleManager.TotalUnit % BattleManager.UnitPerBar <= 3 && BattleManager.Bar % 2 == 0 && BattleManager.Bar == BattleManager.BarSby ) {
				distance = new Vector3( 0f, 0f, 0f );
				for( int i=0; i < BattleManager.TotalUnit % BattleManager.UnitPerBar + 1; i++ )
					distance = new Vector3( distance.x + ( BattleManager.PointNow + GameSettings.CharacterDistance * -1f - distance.x ) / 2f, distance.y, distance.z );
			}
			else if( BattleManager.TotalUnit % BattleManager.UnitPerBar >= 124 && BattleManager.Bar % 2 == 1 && BattleManager.Bar == BattleManager.BarEnd - 1 ) {
				distance = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance * 1f, 0f, 0f );
				for( int i=0; i < BattleManager.TotalUnit % BattleManager.UnitPerBar - 123; i++ )
					distance = new Vector3( distance.x + ( BattleManager.PointNow - distance.x ) / 2f, distance.y, distance.z );
			}
			else if( BattleManager.TotalUnit % BattleManager.UnitPerBar >= 124 && BattleManager.Bar % 2 == 0 ) {
				// From unit 124 of an even bar, it starts toward the right fighter. Unit 125 has
				// halved twice, which is 3/4 of the way.
				distance = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance * -1f, 0f, 0f );
				for( int i=0; i < BattleManager.TotalUnit % BattleManager.UnitPerBar - 123; i++ )
					distance = new Vector3( distance.x + ( BattleManager.PointNow + GameSettings.CharacterDistance * 1f - distance.x ) / 2f, distance.y, distance.z );
			}
			else if( BattleManager.TotalUnit % BattleManager.UnitPerBar <= 3 && BattleManager.Bar % 2 == 1 ) {
				distance = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance * -1f, 0f, 0f );
				// In the next bar, the extra four halvings carry the pan on without a jump. Unit
				// 127 of the old bar is 15/16 of the way and unit 0 of the new one is 31/32.
				for( int i=0; i < BattleManager.TotalUnit % BattleManager.UnitPerBar + 1 + 4; i++ )
					distance = new Vector3( distance.x + ( BattleManager.PointNow + GameSettings.CharacterDistance * 1f - distance.x ) / 2f, distance.y, distance.z );
			}
			else if( BattleManager.TotalUnit % BattleManager.UnitPerBar >= 124 && BattleManager.Bar % 2 == 1 ) {
				distance = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance * 1f, 0f, 0f );
				for( int i=0; i < BattleManager.TotalUnit % BattleManager.UnitPerBar - 123; i++ )
					distance = new Vector3( distance.x + ( BattleManager.PointNow + GameSettings.CharacterDistance * -1f - distance.x ) / 2f, distance.y, distance.z );
			}
			else if( BattleManager.TotalUnit % BattleManager.UnitPerBar <= 3 && BattleManager.Bar % 2 == 0 ) {
				distance = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance * 1f, 0f, 0f );
				for( int i=0; i < BattleManager.TotalUnit % BattleManager.UnitPerBar + 1 + 4; i++ )
					distance = new Vector3( distance.x + ( BattleManager.PointNow + GameSettings.CharacterDistance * -1f - distance.x ) / 2f, distance.y, distance.z );
			}
			else if( BattleManager.Bar % 2 == 0 ) {
				distance = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance * -1f, 0f, 0f );
			}
			else if( BattleManager.Bar % 2 == 1 ) {
				distance = new Vector3( BattleManager.PointNow + GameSettings.CharacterDistance * 1f, 0f, 0f );
			}
			// The battle framing blends with page transitions in the same way as the intro
			// section.
			if(      BattleManager.Page == BattleManager.PageEnum.Play && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) {
				gameObject.transform.position = new Vector3( 0f, 0f, 0f );
				Camera.orthographicSize = 13.5f;
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Play && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) {
				gameObject.transform.position = new Vector3( distance.x / 8f * ( BattleManager.PageChange - 7 ), distance.y / 8f * ( BattleManager.PageChange - 7 ), 0f );
				Camera.orthographicSize = 13.5f + ( cameraSize - 13.5f ) / 8f * ( BattleManager.PageChange - 7 );
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Play && BattleManager.PageChange == 16 ) {
				gameObject.transform.position = distance;
				Camera.orthographicSize = cameraSize;
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Pause && BattleManager.PageChange >= 0 && BattleManager.PageChange <= 7 ) {
				gameObject.transform.position = new Vector3( distance.x + ( 0f - distance.x ) / 8f * ( BattleManager.PageChange + 1 ), distance.y + ( 0f - distance.y ) / 8f * ( BattleManager.PageChange + 1 ), 0f );
				Camera.orthographicSize = cameraSize + ( 13.5f - cameraSize ) / 8f * ( BattleManager.PageChange + 1 );
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Pause && BattleManager.PageChange >= 8 && BattleManager.PageChange <= 15 ) {
				gameObject.transform.position = new Vector3( 0f, 0f, 0f );
				Camera.orthographicSize = 13.5f;
			}
			else if( BattleManager.Page == BattleManager.PageEnum.Pause && BattleManager.PageChange == 16 ) {
				gameObject.transform.position = new Vector3( 0f, 0f, 0f );
				Camera.orthographicSize = 13.5f;
			}
			else if( BattleManager.Page == BattleManager.PageEnum.LoadSceneMenu && GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Demo ) {
				gameObject.transform.position = distance;
				Camera.orthographicSize = cameraSize;
			}
			else {
				gameObject.transform.position = new Vector3( 0f, 0f, 0f );
				Camera.orthographicSize = 13.5f;
			}
		}
		// The ending runs by beat in BarEnd, and then by AfterEnd once beat 4 is reached.
		if( BattleManager.Bar == BattleManager.BarEnd ) {
			// Over beats 0 to 3 (64 units at 16 per beat), x slides from the battle point to 0
			// while the zoom widens back toward 13.5. After 31 units, x is half of PointNow and
			// the size is 9.
			if(      BattleManager.Beat < 4 ) {
				gameObject.transform.position = new Vector3( BattleManager.PointNow / 64f * ( 63 - BattleManager.Beat * BattleManager.UnitPerBeat - BattleManager.Unit ), 0f, 0 );
				Camera.orthographicSize = 4.5f + 0.140625f * ( 1 + BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit );
			}
			else if( BattleManager.Beat == 4 ) {
				// Beat 4 holds the overview until AfterEnd 59. From 60 to 119 it zooms back in to
				// the battle point, with size 13.35 at 60 and 4.5 at 119, and then it holds there.
				if( BattleManager.AfterEnd <= 59 ) {
					gameObject.transform.position = new Vector3( 0f, 0f, 0f );
					Camera.orthographicSize = 13.5f;
				} else if( BattleManager.AfterEnd >= 60 && BattleManager.AfterEnd <= 119 ) {
					// The pan covers PointNow in sixtieths: AfterEnd 60 is 1/60 of the way and 119
					// arrives.
					gameObject.transform.position = new Vector3( BattleManager.PointNow / 60f * ( BattleManager.AfterEnd - 59 ), 0f, 0 );
					Camera.orthographicSize = 4.5f + 0.15f * ( 119 - BattleManager.AfterEnd );
				} else if( BattleManager.AfterEnd >= 120) {
					gameObject.transform.position = new Vector3( BattleManager.PointNow, 0f, 0 );
					Camera.orthographicSize = 4.5f;
				}
			}
		}
	}

	/// <summary>
	/// Position is the layer slot from the last Id digit. Tracks 0 to 7 load their own background
	/// for that slot, Track 8 reuses the Track 0 set, and other tracks keep the authored sprite.
	/// </summary>
	void BackStart() {
		Position = Id % 10;
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		if( GameSettings.Track <= 7 ) {
			SpriteRenderer.sprite = Resources.Load<Sprite>("Sprite/Back" + GameSettings.Track + "Position" + Position);
		}
		else if(GameSettings.Track == 8) {
			SpriteRenderer.sprite = Resources.Load<Sprite>("Sprite/Back0Position" + Position);
		}
	}

	void BackUpdate() {

	}

	/// <summary>
	/// Side selects the column of BackCoverColors for this cover piece.
	/// </summary>
	void BackCoverStart() {
		Side = Id % 10;
		SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Recolored every frame from the current Track and Side.
	/// </summary>
	void BackCoverUpdate() {
		SpriteRenderer.color = BackCoverColors[ GameSettings.Track, Side ];
	}

	/// <summary>
	/// Slot 0 is the normal frame and slot 1 the winner's frame; OtherSide is recorded for the
	/// opponent.
	/// </summary>
	void WindowFaceStart() {
		Image = gameObject.GetComponent<Image>();
		Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
		Sprite = new Sprite[2];
		Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/WindowFace0" );
		Sprite[ 1 ] = Resources.Load< Sprite >( "Sprite/WindowFace1" );
		Side = Id % 10;
		if( Side == 0 ) OtherSide = 1; else OtherSide = 0;
		RectTransform = gameObject.GetComponent<RectTransform>();
	}

	/// <summary>
	/// Hidden through beat 6 of bar BarSby / 2 - 1, then shown at CommonAlpha[2], so the frame
	/// appears one beat before the fighters enter.
	/// </summary>
	void WindowFaceUpdate() {
		if( BattleManager.Bar < BattleManager.BarSby / 2 - 1 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		else if( BattleManager.Bar == BattleManager.BarSby / 2 - 1 && BattleManager.Beat <= 6 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		else Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
		// Uses the || across both side tests, so each instance reacts only to its own side's win.
		if( Side == 0 && BattleManager.Result == BattleManager.ResultEnum.operator0win
			|| Side == 1 && BattleManager.Result == BattleManager.ResultEnum.operator1win ) {
			if( BattleManager.Bar < BattleManager.BarEnd ) {
				Image.sprite = Sprite[ 1 ];
				RectTransform.sizeDelta = new Vector3( 264, 264, 0 );
				// The winner's frame turns one full clockwise circle per bar. With UnitPerBar 128,
				// 64 elapsed units give -180 degrees. From BarEnd on it returns to the plain
				// frame.
				RectTransform.localRotation = Quaternion.Euler( 0f, 0f, -360 * ( BattleManager.Beat * BattleManager.UnitPerBeat + BattleManager.Unit ) / BattleManager.UnitPerBar );
			}
			else {
				Image.sprite = Sprite[ 0 ];
				RectTransform.sizeDelta = new Vector3( 144, 144, 0 );
				RectTransform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
			}
		} else {
			Image.sprite = Sprite[ 0 ];
			RectTransform.sizeDelta = new Vector3( 144, 144, 0 );
			RectTransform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
		}
	}

	void WindowNumberDamageStart() {
		Image = gameObject.GetComponent<Image>();
		RectTransform = gameObject.GetComponent<RectTransform>();
		Side = Id % 10;
	}

	/// <summary>
	/// Shows the damage window behind the number only while a nonzero score is shown.
	/// </summary>
	void WindowNumberDamageUpdate() {
		int ScoreView = 0;
		// On its own bars the window shows that bar's score. On the other side's bars it keeps the
		// previous bar's score during beat 0 and shows the next bar's score during beat 7. The Bar
		// > 0 and Bar < BarEnd - 1 guards keep both lookups inside LogScoreView.
		if(      BattleManager.Bar % 2 == Side && BattleManager.Bar < BattleManager.BarEnd ) ScoreView = BattleManager.LogScoreView[ BattleManager.Bar ];
		else if( BattleManager.Bar % 2 != Side && BattleManager.Bar > 0 && BattleManager.Beat == 0 ) ScoreView = BattleManager.LogScoreView[ BattleManager.Bar - 1 ];
		else if( BattleManager.Bar % 2 != Side && BattleManager.Bar < BattleManager.BarEnd - 1 && BattleManager.Beat == 7 ) ScoreView = BattleManager.LogScoreView[ BattleManager.Bar + 1 ];
		// A score of 0 hides the window, so bars with nothing scored show no empty frame.
		if(      ScoreView == 0 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		else if( ScoreView != 0 ) Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
	}

	/// <summary>
	/// The face sprite is chosen once, using the underscore variant when this side's DifferentColor
	/// is not None.
	/// </summary>
	void FaceStart() {
		Side = Id % 10;
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
		// The size is recorded before the sprite is set, so the pulse in FaceUpdate scales from
		// the authored box.
		if( GameSettings.DifferentColor[ Side ] == GameSettings.DifferentColorEnum.None ) Image.sprite = Resources.Load<Sprite>("Sprite/Face" + GameSettings.Character[Side]);
		else                                          Image.sprite = Resources.Load<Sprite>("Sprite/Face_" + GameSettings.Character[Side]);
	}

	/// <summary>
	/// Follows the same reveal timing as WindowFaceUpdate, but shows the face at full alpha.
	/// </summary>
	void FaceUpdate() {
		if( BattleManager.Bar < BattleManager.BarSby / 2 - 1 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		else if( BattleManager.Bar == BattleManager.BarSby / 2 - 1 && BattleManager.Beat <= 6 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		else Image.color = new Color( 1f, 1f, 1f, 1f );
		// The face pulses by StretchFace during its own bars from BarSby on, through unit 7 of
		// beat 7. Before the first battle bar, the other side's instance pulses early, from unit 8
		// of beat 7 in bar BarSby - 1.
		if( BattleManager.Bar % 2 == Side && BattleManager.Bar >= BattleManager.BarSby && BattleManager.Beat <= 6
			|| ( BattleManager.Bar % 2 == Side && BattleManager.Bar >= BattleManager.BarSby && BattleManager.Beat == 7 && BattleManager.Unit <= 7
			|| BattleManager.Bar % 2 != Side && BattleManager.Bar == BattleManager.BarSby - 1 && BattleManager.Beat == 7 && BattleManager.Unit >= 8 ) ) {
			RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + ( BattleManager.StretchFace ) ), DefaultScale.y * ( 1f + ( BattleManager.StretchFace ) )   , 1f );
		} else {
			RectTransform.sizeDelta = DefaultScale;
		}
	}

	/// <summary>
	/// Captures the full lyric window width for the open and close steps.
	/// </summary>
	void WindowLyricStart() {
		Image = gameObject.GetComponent<Image>();
		Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
	}

	/// <summary>
	/// The lyric window closes in the first half-beat of a bar that loses its lyric, opens in the
	/// last half-beat before a bar that gains one, and otherwise matches whether this bar has a
	/// lyric.
	/// </summary>
	void WindowLyricUpdate() {
		if(      BattleManager.Beat == 0 && BattleManager.Unit <= 7 ) {
			// The previous bar had a lyric but this one does not, so the window closes. Bar > 0
			// keeps the Bar - 1 lookup valid.
			if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar > 0 && BattleManager.Bar < BattleManager.BarEnd
				&& BattleManager.Lyric[ BattleManager.Bar ] == string.Empty && BattleManager.Lyric[ BattleManager.Bar - 1 ] != string.Empty ) {
				// The width drops in eighths: Unit 0 gives 7/8 and Unit 7 gives 0.
				RectTransform.sizeDelta = new Vector3( DefaultScale.x / 8f * ( 7 - BattleManager.Unit ), DefaultScale.y, DefaultScale.z );
			}
			else if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar > 0 && BattleManager.Bar == BattleManager.BarEnd && BattleManager.Lyric[ BattleManager.Bar - 1 ] != string.Empty ) {
				RectTransform.sizeDelta = new Vector3( DefaultScale.x / 8f * ( 7 - BattleManager.Unit ), DefaultScale.y, DefaultScale.z );
			}
			else if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarEnd && BattleManager.Lyric[ BattleManager.Bar ] != string.Empty ) {
				RectTransform.sizeDelta = DefaultScale;
			}
			else {
				RectTransform.sizeDelta = new Vector3( 0f, 0f, 0f );
			}
		}
		else if( BattleManager.Beat == 7 && BattleManager.Unit >= 8 ) {
			// The next bar gains a lyric, so the window opens. Bar < BarEnd - 1 keeps the Bar + 1
			// lookup valid.
			if(      BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarEnd - 1
				&& BattleManager.Lyric[ BattleManager.Bar ] == string.Empty && BattleManager.Lyric[ BattleManager.Bar + 1 ] != string.Empty ) { 
				// Unit 8 gives 1/8 of the width and Unit 15 gives the full width, ready for the
				// next bar.
				RectTransform.sizeDelta = new Vector3( DefaultScale.x / 8f * ( BattleManager.Unit - 7 ), DefaultScale.y, DefaultScale.z );
			}
			else if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarEnd && BattleManager.Lyric[ BattleManager.Bar ] != string.Empty ) {
				RectTransform.sizeDelta = DefaultScale;
			}
			else {
				RectTransform.sizeDelta = new Vector3( 0f, 0f, 0f );
			}
		}
		else if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarEnd && BattleManager.Lyric[ BattleManager.Bar ] == string.Empty ) {
			// Outside the transition half-beats, an empty lyric keeps the window collapsed.
			RectTransform.sizeDelta = new Vector3( 0f, 0f, 0f );
		}
		else if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarEnd && BattleManager.Lyric[ BattleManager.Bar ] != string.Empty ) {
			RectTransform.sizeDelta = DefaultScale;
		}
		else {
			RectTransform.sizeDelta = new Vector3( 0f, 0f, 0f );
		}
	}

	/// <summary>
	/// Captures the full gauge frame width for its opening and closing.
	/// </summary>
	void WindowGaugeStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
		Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
	}

	/// <summary>
	/// The frame opens during beat 1 of bar 0 and is hidden at beat 0. On Track 9 it closes during
	/// beat 0 of BarEnd and stays closed after that.
	/// </summary>
	void WindowGaugeUpdate() {
		// Closing runs in sixteenths: Unit 0 gives 15/16 of the width and Unit 15 gives 0.
		if( GameSettings.Track == 9 && BattleManager.Bar == BattleManager.BarEnd && BattleManager.Beat == 0 ) {
			RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 16f * ( 15 - BattleManager.Unit ), DefaultScale.y, DefaultScale.z );
		}
		else if( BattleManager.Bar == 0 && BattleManager.Beat == 0
			|| GameSettings.Track == 9 && BattleManager.Bar == BattleManager.BarEnd && BattleManager.Beat >= 1 ) {
			RectTransform.sizeDelta = new Vector3( 0, DefaultScale.y, 1 );
		}
		else if( BattleManager.Bar == 0 && BattleManager.Beat == 1 ) {
			// Opening runs from 0 at Unit 0 to 15/16 at Unit 15; from beat 2 the frame is at full
			// width.
			RectTransform.sizeDelta = new Vector3( DefaultScale.x * 0.0625f * BattleManager.Unit, DefaultScale.y, 1 );
		}
		else if( BattleManager.Bar >= 0 ) {
			RectTransform.sizeDelta = DefaultScale;
		}
	}

	/// <summary>
	/// Loads the six note icon sprites. IdIcon fixes the side, the slot within the bar, and whether
	/// this is a back icon.
	/// </summary>
	void IconStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[ 6 ];
		for( int i=0; i<6; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/Icon" + i );
		// Sixteen slots per side: IdIcon 0 to 15 are side 0 and 16 to 31 are side 1.
		Side = IdIcon / 16;
		Position = IdIcon % 16;
		// Odd slots are back icons and pulse on a different phase from the front ones.
		if(      IdIcon % 2 == 1  ) IsBack = true;
	}

	/// <summary>
	/// Pulses the icon on its beat, picks its sprite from the note log, and hides it while the
	/// level info is shown.
	/// </summary>
	void IconUpdate() {
		// Slot 0 pulses across the line into this side's bar: it grows over the last half-beat
		// before the bar and shrinks over the first half-beat of it. On the final bar, side 0
		// skips the pre-pulse.
		if(      Position == 0 ) {
			if(      BattleManager.Bar == BattleManager.BarEnd - 1 && BattleManager.Beat == 7 && BattleManager.Unit >= 8 && Side == 0 )
				RectTransform.sizeDelta = DefaultScale;
			else if( BattleManager.Bar % 2 != Side && BattleManager.Beat == 7 && BattleManager.Unit >= 8 )
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + ( 0.125f * ( BattleManager.Unit - 7 ) ) ), DefaultScale.y * ( 1f + ( 0.125f * ( BattleManager.Unit - 7 ) ) ), 1f );
			else if( BattleManager.Bar % 2 == Side && BattleManager.Beat == 0 && BattleManager.Unit <= 7 )
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + ( 0.125f * ( 8 - BattleManager.Unit) )), DefaultScale.y * ( 1f + ( 0.125f * ( 8 - BattleManager.Unit ) )), 1f );
			else RectTransform.sizeDelta = DefaultScale;
		}
		else if( !IsBack ) {
			     // Front slots grow over the last half of beat Position / 2 - 1 (Unit 8 gives
			     // 1.125x, Unit 15 gives 2x). They then shrink over the first half of beat
			     // Position / 2 (Unit 0 gives 2x, Unit 7 gives 1.125x).
			     if( BattleManager.Bar % 2 == Side && BattleManager.Beat == Position / 2 - 1 && BattleManager.Unit >= 8 ) 
					 RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + 0.125f * ( BattleManager.Unit - 7 ) ), DefaultScale.y * ( 1f + 0.125f * ( BattleManager.Unit - 7 ) ), 1f );
		    else if( BattleManager.Bar % 2 == Side && BattleManager.Beat == Position / 2 &&  BattleManager.Unit <= 7 ) 
			     RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + 0.125f * ( 8 - BattleManager.Unit ) ), DefaultScale.y * ( 1f + 0.125f * ( 8 - BattleManager.Unit ) ), 1f );
		    else RectTransform.sizeDelta = DefaultScale; 
		}
		else if( IsBack ) {
			     // Back slots swell over the first half of their own beat (Unit 0 gives 1.125x,
			     // Unit 7 gives 2x). They ease back over the second half (Unit 8 gives 2x, Unit 15
			     // gives 1.125x).
			     if( BattleManager.Bar % 2 == Side && BattleManager.Beat == Position / 2 &&  BattleManager.Unit <= 7 ) 
					 RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + 0.125f * ( 1 + BattleManager.Unit ) ), DefaultScale.y * ( 1f + 0.125f * ( 1 + BattleManager.Unit ) ), 1f );
			else if( BattleManager.Bar % 2 == Side && BattleManager.Beat == Position / 2 && BattleManager.Unit >= 8 ) 
				     RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + 0.125f * ( 16f - BattleManager.Unit ) ), DefaultScale.y * ( 1f + 0.125f * ( 16 - BattleManager.Unit ) ), 1f );
			else RectTransform.sizeDelta = DefaultScale;
		}
		// Each bar has 16 note slots at index Bar * 16 + Position, read from this side's level row
		// of LogNote.
		if( BattleManager.Bar % 2 == Side ) {
			if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarEnd ) {
				// A note value of 0 shows Icon0 and 1 shows Icon1. Values of 10 and up pick
				// Icon(value / 10 + 1), so 30 shows Icon4. Values from 2 to 9 leave the sprite
				// unchanged.
				if(      BattleManager.LogNote[ BattleManager.Level[ Side ], BattleManager.Bar * 16 + Position ] == 0 ) Image.sprite = Sprite[ 0 ];
				else if( BattleManager.LogNote[ BattleManager.Level[ Side ], BattleManager.Bar * 16 + Position ] == 1 ) Image.sprite = Sprite[ 1 ];
				else if( BattleManager.LogNote[ BattleManager.Level[ Side ], BattleManager.Bar * 16 + Position ] >= 10 ) Image.sprite = Sprite[ BattleManager.LogNote[ BattleManager.Level[ Side ], BattleManager.Bar * 16 + Position ] / 10 + 1 ];
			} else Image.sprite = Sprite[ 0 ];
		} else if( BattleManager.Bar % 2 != Side ) {
			// On the opponent's bars, the icon previews this side's next bar. Bar < BarEnd - 1
			// keeps that lookup inside the log.
			if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarEnd - 1 ) {
				if(      BattleManager.LogNote[ BattleManager.Level[ Side ], ( BattleManager.Bar + 1 ) * 16 + Position ] == 0 ) Image.sprite = Sprite[ 0 ];
				else if( BattleManager.LogNote[ BattleManager.Level[ Side ], ( BattleManager.Bar + 1 ) * 16 + Position ] == 1 ) Image.sprite = Sprite[ 1 ];
				else if( BattleManager.LogNote[ BattleManager.Level[ Side ], ( BattleManager.Bar + 1 ) * 16 + Position ] >= 10 ) Image.sprite = Sprite[ BattleManager.LogNote[ BattleManager.Level[ Side ], ( BattleManager.Bar + 1 ) * 16 + Position ] / 10 + 1 ];
			} else Image.sprite = Sprite[ 0 ];
		}
		// Icons show only during battle. They hide through beats 0 to 3 of bars where
		// LevelInfoUpdate shows this side's level, so the two elements take turns in the same
		// place.
		if( BattleManager.Bar >= BattleManager.BarSby && BattleManager.Bar < BattleManager.BarEnd  ) {
			// Side 0 hides on odd bars from BarBtl - 1 to BarEnd - 3, and side 1 hides on even
			// bars from BarBtl to BarEnd - 2.
			if( Side == 0 && BattleManager.Bar % 2 == 1 && BattleManager.Bar >= BattleManager.BarBtl - 1 && BattleManager.Bar <= BattleManager.BarEnd - 3 && BattleManager.Beat <= 3
				|| Side == 1 && BattleManager.Bar % 2 == 0 && BattleManager.Bar >= BattleManager.BarBtl && BattleManager.Bar <= BattleManager.BarEnd - 2 && BattleManager.Beat <= 3 ) {
				Image.color = new Color( 1f, 1f, 1f, 0f );
			}
			else Image.color = new Color( 1f, 1f, 1f, 1f );
		}
		else Image.color = new Color( 1f, 1f, 1f, 0f );
	}

	/// <summary>
	/// Captures the full note window width for its single opening.
	/// </summary>
	void WindowNoteStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
		Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
	}

	/// <summary>
	/// Opens once during beat 7 of bar BarSby / 2 - 1, growing from 1/16 at Unit 0 to full at Unit
	/// 15. It then stays open.
	/// </summary>
	void WindowNoteUpdate() {
		if(      BattleManager.Bar < BattleManager.BarSby / 2 - 1 ) {
			RectTransform.sizeDelta = new Vector3( 0f, DefaultScale.y, 1f );
		}
		else if( BattleManager.Bar == BattleManager.BarSby / 2 - 1 && BattleManager.Beat < 7 ) {
			RectTransform.sizeDelta = new Vector3( 0f, DefaultScale.y, 1f );
		}
		else if( BattleManager.Bar == BattleManager.BarSby / 2 - 1 && BattleManager.Beat == 7 ) {
			RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 16f * ( BattleManager.Unit + 1 ), DefaultScale.y, 1f );
		}
		else if( BattleManager.Bar > BattleManager.BarSby / 2 - 1 ) {
			RectTransform.sizeDelta = DefaultScale;
		}
	}

	/// <summary>
	/// Level0 to Level2 match the values of BattleManager.Level used as the index.
	/// </summary>
	void LevelInfoStart() {
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[ 3 ];
		for( int i=0; i<3; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/Level" + i );
		Side = Id % 10;
	}

	/// <summary>
	/// Shows this side's level badge in the slots that IconUpdate vacates.
	/// </summary>
	void LevelInfoUpdate() {
		Image.sprite = Sprite[ BattleManager.Level[ Side ] ];
		// Resets to the sprite's pixel size every frame, so badges of different levels keep their
		// own proportions.
		Image.SetNativeSize();
		// During beats 0 to 3 the badge fades within each beat, from alpha 1 at Unit 0 to 1/16 at
		// Unit 15, then snaps back on the next beat.
		if(      Side == 0 && BattleManager.Bar % 2 == 1 && BattleManager.Bar >= BattleManager.BarBtl - 1 && BattleManager.Bar <= BattleManager.BarEnd - 3 && BattleManager.Beat <= 3 ) {
			Image.color = new Color( 1f, 1f, 1f, 0.0625f * ( 16 - BattleManager.Unit ) );
		}
		else if( Side == 1 && BattleManager.Bar % 2 == 0 && BattleManager.Bar >= BattleManager.BarBtl && BattleManager.Bar <= BattleManager.BarEnd - 2 && BattleManager.Beat <= 3 ) {
			Image.color = new Color( 1f, 1f, 1f, 0.0625f * ( 16 - BattleManager.Unit ) );
		}
		else Image.color = new Color( 1f, 1f, 1f, 0f );
	}

	/// <summary>
	/// Side selects which row of BattleManager.Talk this text reads.
	/// </summary>
	void TextNoteStart() {
		Text = gameObject.GetComponent<Text>();
		Side = Id % 10;
	}

	/// <summary>
	/// Each text shows its opening line during the second half of the intro, is empty during
	/// battle, shows an ellipsis after the end, and shows the win or loss line from AfterEnd 136.
	/// </summary>
	void TextNoteUpdate() {
		if(      BattleManager.Bar < BattleManager.BarSby / 2 ) { Text.text = string.Empty; }
		else if( BattleManager.Bar >= BattleManager.BarSby / 2 && BattleManager.Bar < BattleManager.BarSby ) { Text.text = BattleManager.Talk[ Side, 0 ]; }
		else if( BattleManager.Bar >= BattleManager.BarSby     && BattleManager.Bar < BattleManager.BarBtl ) { Text.text = string.Empty; }
		else if( BattleManager.Bar >= BattleManager.BarBtl     && BattleManager.Bar < BattleManager.BarEnd ) { Text.text = string.Empty; }
		else if( BattleManager.Bar >= BattleManager.BarEnd && BattleManager.AfterEnd <= 135 ) { Text.text = "…"; }
		else if( BattleManager.Bar >= BattleManager.BarEnd && BattleManager.AfterEnd >= 136 ) {
			// Uses the same Result minus one test as WordInfoHalfUpdate. A win shows Talk[Side,
			// 1], and a loss or draw shows Talk[Side, 2].
			if( ( int )BattleManager.Result - 1 == Side ) Text.text = BattleManager.Talk[ Side, 1 ];
			else                                          Text.text = BattleManager.Talk[ Side, 2 ];
		}
	}

	/// <summary>
	/// A blinking prompt that is shown only in Demo mode.
	/// </summary>
	void PressAnyKeyStart() {
		Image = gameObject.GetComponent<Image>();
	}

	void PressAnyKeyUpdate() {
		// Alpha falls from 1 to 1/64 over each 64-unit cycle and then jumps back, which gives a
		// sawtooth blink.
		if( GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Demo && BattleManager.IntegratedUnit >= 0 ) Image.color = new Color( 1f, 1f, 1f, 0.015625f * ( 64 - BattleManager.TotalUnit % 64 ) );
		else Image.color = new Color( 0f, 0f, 0f, 0f );
	}

	void TextLyricStart() {
		Text = gameObject.GetComponent<Text>();
	}

	/// <summary>
	/// Shows the current bar's lyric while the clock runs inside the song; outside that range the
	/// text is cleared.
	/// </summary>
	void TextLyricUpdate() {
		if( BattleManager.IntegratedUnit >= 0 && BattleManager.Bar < BattleManager.BarEnd ) {
			Text.text = BattleManager.Lyric[ BattleManager.Bar ];
		}
		else Text.text = string.Empty;
	}

	/// <summary>
	/// Captures the gauge's full width and its position, for the progress bar and the Track 9
	/// repositioning.
	/// </summary>
	void GaugeStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		DefaultPosition = RectTransform.anchoredPosition;
		Image = gameObject.GetComponent<Image>();
		Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
	}

	/// <summary>
	/// The width tracks progress through the battle span from BarBtl to BarEnd.
	/// </summary>
	void GaugeUpdate() {
		// BarLeft is declared as a float, so the ratio below uses float division instead of
		// truncating to 0.
		float BarLeft = BattleManager.TotalUnit - BattleManager.BarBtl * BattleManager.UnitPerBar;
		float BarRight = ( BattleManager.BarEnd - BattleManager.BarBtl ) * BattleManager.UnitPerBar;
		// With UnitPerBar 128, BarBtl 10 and BarEnd 30, TotalUnit 1920 gives 640 / 2560 = 0.25 of
		// the width. Before BarBtl the ratio is negative.
		float         ScaleRate = BarLeft / BarRight;
		RectTransform.sizeDelta = new Vector3( DefaultScale.x * ScaleRate, DefaultScale.y, 1 );
		if( GameSettings.Track == 9 && BattleManager.Bar == BattleManager.BarEnd && BattleManager.Beat == 0 ) {
			// On Track 9 the gauge is recentered at this point with a centered pivot, so it
			// shrinks toward its middle. These settings persist after this frame.
			RectTransform.anchoredPosition = new Vector3( 960f, -996f, 0f );
			RectTransform.pivot = new Vector3( 0.5f, 0.5f, 0 );
			RectTransform.sizeDelta = new Vector3( DefaultScale.x * 1f / 16f * ( 15 - BattleManager.Unit ), DefaultScale.y, DefaultScale.z );
		}
		else if( GameSettings.Track == 9 && BattleManager.Bar == BattleManager.BarEnd && BattleManager.Beat >= 1 ) {
			RectTransform.sizeDelta = new Vector3( 0, DefaultScale.y, 1 );
		}
	}

	/// <summary>
	/// Side comes from the tens digit and Digit from the ones digit. Digits 0 to 3 load the ten
	/// numerals, and digit 4 loads the dot.
	/// </summary>
	void NumberDamageStart() {
		Side = ( Id % 100 ) / 10;
		Digit = Id % 10;
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultPosition = RectTransform.anchoredPosition;
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
		// Digit 4 gets a single-slot array, and NumberDamageUpdate uses only slot 0 for it.
		if( Digit != 4 ) {
			Sprite = new Sprite[10];
			for( int i=0; i<10; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/Number" + i );
		}
		else if( Digit == 4 ) {
			Sprite = new Sprite[1];
			Sprite[ 0 ] = Resources.Load< Sprite >( "Sprite/NumberDot" );
		}
	}

	/// <summary>
	/// Each instance draws one glyph of the score shown for this side and shifts it left so the
	/// visible digits stay centered. The shown score is expected to be between 0 and 1000.
	/// </summary>
	void NumberDamageUpdate() {
		int ScoreView = 0;
		// Uses the same bar and beat rules as WindowNumberDamageUpdate, so the number and its
		// window appear together.
		if(      BattleManager.Bar % 2 == Side && BattleManager.Bar < BattleManager.BarEnd )  ScoreView = BattleManager.LogScoreView[ BattleManager.Bar ];
		else if( BattleManager.Bar % 2 != Side && BattleManager.Bar > 0 && BattleManager.Beat == 0 ) ScoreView = BattleManager.LogScoreView[ BattleManager.Bar - 1 ];
		else if( BattleManager.Bar % 2 != Side && BattleManager.Bar < BattleManager.BarEnd - 1 && BattleManager.Beat == 7 ) ScoreView = BattleManager.LogScoreView[ BattleManager.Bar + 1 ];
		// For four units after this side's damage starts, the glyph pops and settles. Elapsed 0,
		// 1, 2 and 3 give 3x, 2.5x, 2x and 1.5x of its size.
		if( BattleManager.DamageType[ Side ] != 0 && BattleManager.TotalUnit - BattleManager.DamageStart[ Side ] <= 3 ) {
			RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + (  4 - ( BattleManager.TotalUnit - BattleManager.DamageStart[ Side ] ) ) * 0.5f ),
				                                     DefaultScale.y * ( 1f + (  4 - ( BattleManager.TotalUnit - BattleManager.DamageStart[ Side ] ) ) * 0.5f ),
				                                     DefaultScale.z );
		}
		else {
			RectTransform.sizeDelta = DefaultScale;
		}
		// Digit 0 is the thousands place and is shown only for exactly 1000.
		if( Digit == 0 ) {
			Image.sprite = Sprite[ ScoreView / 1000 ];
			if( ScoreView == 1000 ) Image.color = new Color( 1f, 1f, 1f, 1f );
		    else                    Image.color = new Color( 1f, 1f, 1f, 0f );
		}
		else if( Digit == 1 ) {
			// The hundreds glyph shows from 100 up. For 100 to 999 it moves half a glyph left,
			// because the thousands glyph is hidden.
			Image.sprite = Sprite[ ( ScoreView % 1000 ) / 100 ];
			if( ScoreView >= 100 ) Image.color = new Color( 1f, 1f, 1f, 1f );
			else                   Image.color = new Color( 1f, 1f, 1f, 0f );
			if(      ScoreView >= 100 && ScoreView <= 999 ) RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - DefaultScale.x / 2, DefaultPosition.y, DefaultPosition.z );
			else if( ScoreView == 1000 )                    RectTransform.anchoredPosition = DefaultPosition;
		}
		else if( Digit == 2 ) {
			Image.sprite = Sprite[ ( ScoreView % 1000 % 100 ) / 10 ];
			if( ScoreView >= 1 ) Image.color = new Color( 1f, 1f, 1f, 1f );
			else Image.color = new Color( 1f, 1f, 1f, 0f );
			// Scores from 1 to 99 shift a full glyph left; for example, 57 shows 5 and 7 in the
			// places the hundreds and tens would use.
			if(      ScoreView >= 1 && ScoreView <= 99 )  RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - DefaultScale.x, DefaultPosition.y, DefaultPosition.z );
			else if( ScoreView >= 100 && ScoreView <= 999 ) RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - DefaultScale.x / 2, DefaultPosition.y, DefaultPosition.z );
			else if( ScoreView == 1000 )                   RectTransform.anchoredPosition = DefaultPosition;
		}
		else if( Digit == 3 ) {
			Image.sprite = Sprite[ ( ScoreView % 1000 % 100 ) % 10 ];
			if( ScoreView >= 1 ) Image.color = new Color( 1f, 1f, 1f, 1f );
			else Image.color = new Color( 1f, 1f, 1f, 0f );
			if(      ScoreView >= 1 && ScoreView <= 99 )  RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - DefaultScale.x, DefaultPosition.y, DefaultPosition.z );
			else if( ScoreView >= 100 && ScoreView <= 999 ) RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - DefaultScale.x / 2, DefaultPosition.y, DefaultPosition.z );
			else if( ScoreView == 1000 )                   RectTransform.anchoredPosition = DefaultPosition;
		}
		else if( Digit == 4 ) {
			Image.sprite = Sprite[ 0 ];
			if( ScoreView >= 1 ) Image.color = new Color( 1f, 1f, 1f, 1f );
			else                 Image.color = new Color( 1f, 1f, 1f, 0f );
			// The dot shifts by fixed amounts, 96 and 48, in step with the digit shifts of a full
			// and a half glyph.
			if(      ScoreView >= 1 && ScoreView <= 99 )  RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 96, DefaultPosition.y, DefaultPosition.z );
			else if( ScoreView >= 100 && ScoreView <= 999 ) RectTransform.anchoredPosition = new Vector3( DefaultPosition.x - 48, DefaultPosition.y, DefaultPosition.z );
			else if( ScoreView == 1000 )                   RectTransform.anchoredPosition = DefaultPosition;
		}
	}

	/// <summary>
	/// Holds the pre-battle cue and the countdown numerals shown in the middle of the screen.
	/// </summary>
	void WordInfoFullStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
		// Slots 0 to 9 are numerals, 10 is the ready cue, 11 the cue shown as battle starts, and
		// 12 is loaded for a new record.
		Sprite = new Sprite[13];
		for( int i=0; i<10; i++ ) Sprite[ i ] = Resources.Load< Sprite >( "Sprite/Number" + i );
		Sprite[ 10 ] = Resources.Load< Sprite >( "Sprite/NumberReady" );
		Sprite[ 11 ] = Resources.Load< Sprite >( "Sprite/WordPf" );
        Sprite[ 12 ] = Resources.Load<Sprite>("Sprite/WordNewRecord");
    }

	/// <summary>
	/// Runs a fixed script by bar: the ready cue before BarBtl, the start cue at BarBtl, and a
	/// countdown from BarCnt - 1 to BarEnd - 1. Track 9 skips the countdown.
	/// </summary>
	void WordInfoFullUpdate() {
		int Score = 0;
		for( int i=0; i<BattleManager.BarEnd; i++ ) Score += BattleManager.LogScoreView[ i ];
		// The ready cue grows in during beat 7 of BarBtl - 2, from 5/16 wide and 1/16 high at Unit
		// 0 to 5x by 1x at Unit 15.
		if(      BattleManager.Bar == BattleManager.BarBtl - 2 ) {
			if(      BattleManager.Beat >= 0 && BattleManager.Beat <= 6 ) 
				Image.color = new Color( 1f, 1f, 1f, 0f );
			else if( BattleManager.Beat == 7 ) {
				Image.sprite = Sprite[ 10 ];
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 5f / 16 * ( 1 + BattleManager.Unit ), DefaultScale.y / 16  * ( 1 + BattleManager.Unit ), 0 );
				Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] / 16 * ( 1 + BattleManager.Unit ) );
			}
		}
		else if( BattleManager.Bar == BattleManager.BarBtl - 1 ) {
			// Through all of BarBtl - 1 the ready cue holds at five times the default width.
			Image.sprite = Sprite[ 10 ];
			RectTransform.sizeDelta = new Vector3( DefaultScale.x * 5, DefaultScale.y, 0 );
			Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
		}
		else if( BattleManager.Bar == BattleManager.BarBtl ) {
			// During beat 0 of BarBtl the start cue grows from 51/16 by 17/16 of the default to 6
			// by 2 while fading out.
			if(      BattleManager.Beat == 0 ) {
				Image.sprite = Sprite[ 11 ];
				Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] / 16 * ( 15 - BattleManager.Unit ) );
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 3f / 16 * ( 17 + BattleManager.Unit ), DefaultScale.y * 1f / 16 * ( 17 + BattleManager.Unit ), 0 );
			}
			else Image.color = new Color( 0f, 0f, 0f, 0f);
		}
		else if( BattleManager.Bar == BattleManager.BarCnt - 1 && GameSettings.Track != 9 ) {
			// The first numeral grows in during beat 7 of BarCnt - 1, reaching twice the default
			// size.
			if(      BattleManager.Beat <= 6 )
				Image.color = new Color( 0f, 0f, 0f, 0f );
			else if( BattleManager.Beat == 7 ) {
				// The number shown is BarEnd - Bar - 2 here and BarEnd - Bar - 1 in the bars
				// below, so each bar shows how many bars remain. It reaches 0 at BarEnd - 1.
				// BarEnd - BarCnt must stay at 10 or less to index the numerals.
				Image.sprite = Sprite[ BattleManager.BarEnd - BattleManager.Bar - 2 ];
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 2f / 16 * ( 1 + BattleManager.Unit ), DefaultScale.y * 2f / 16 * ( 1 + BattleManager.Unit ), 0 );
				Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] / 16 * ( 1 + BattleManager.Unit ) );
			}
		}
		else if( BattleManager.Bar >= BattleManager.BarCnt && BattleManager.Bar < BattleManager.BarEnd - 1 && GameSettings.Track != 9 ) {
			// Each countdown bar holds its number at 2x through beats 0 to 3. In beat 4 it grows
			// toward 4x while fading out, beats 5 and 6 are blank, and beat 7 grows in the next
			// number.
			if(      BattleManager.Beat >= 0 && BattleManager.Beat <= 3 ) {
				Image.sprite = Sprite[ BattleManager.BarEnd - BattleManager.Bar - 1 ];
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 2, DefaultScale.y * 2, 0);
				Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
			}
			else if( BattleManager.Beat == 4 ) {
				Image.sprite = Sprite[ BattleManager.BarEnd - BattleManager.Bar - 1 ];
				// Beat 4 sizes run (17 + Unit) / 8: Unit 0 gives 2.125x and Unit 15 gives 4x,
				// while alpha falls from 15/16 to 0.
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 2f / 16 * ( 1 + BattleManager.Unit + 16 ), DefaultScale.y * 2f / 16 * ( 1 + BattleManager.Unit + 16 ), 0);
				Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] / 16 * ( 15 - BattleManager.Unit ) );
			}
			else if( BattleManager.Beat >= 5 && BattleManager.Beat <= 6 )
				Image.color = new Color( 0f, 0f, 0f, 0f );
			else if( BattleManager.Beat == 7 ) {
				Image.sprite = Sprite[ BattleManager.BarEnd - BattleManager.Bar - 2 ];
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 2f / 16 * ( 1 + BattleManager.Unit ), DefaultScale.y * 2f / 16 * ( 1 + BattleManager.Unit ), 0 );
				Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] / 16 * ( 1 + BattleManager.Unit ) );
			}
		}
		else if( BattleManager.Bar == BattleManager.BarEnd - 1 && GameSettings.Track != 9 ) {
			// The last bar shows 0 and then disappears, with no next number prepared.
			if(      BattleManager.Beat >= 0 && BattleManager.Beat <= 3 ) {
				Image.sprite = Sprite[ BattleManager.BarEnd - BattleManager.Bar - 1 ];
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 2f, DefaultScale.y * 2f, 0f );
				Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
			}
			else if( BattleManager.Beat == 4 ) {
				Image.sprite = Sprite[ BattleManager.BarEnd - BattleManager.Bar - 1 ];
				RectTransform.sizeDelta = new Vector3( DefaultScale.x * 2f / 16 * ( 1 + BattleManager.Unit + 16 ), DefaultScale.y * 2f / 16 * ( 1 + BattleManager.Unit + 16 ), 0 );
				Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] / 16 * ( 15 - BattleManager.Unit ) );
			}
			else if( BattleManager.Beat >= 5 )
				Image.color = new Color( 0f, 0f, 0f, 0f );
		}
		else Image.color = new Color( 0f, 0f, 0f, 0f );
	}

	/// <summary>
	/// Slots 0, 1 and 2 are the win, loss and draw captions that WordInfoHalfUpdate picks from.
	/// </summary>
	void WordInfoHalfStart() {
		RectTransform = gameObject.GetComponent<RectTransform>();
		DefaultScale = RectTransform.sizeDelta;
		Image = gameObject.GetComponent<Image>();
		Sprite = new Sprite[3];
		Sprite[ 0 ] = Resources.Load<Sprite>("Sprite/Result0");
		Sprite[ 1 ] = Resources.Load<Sprite>("Sprite/Result1");
		Sprite[ 2 ] = Resources.Load<Sprite>("Sprite/Result2");
		Side = Id % 10;
	}

	/// <summary>
	/// Hidden until AfterEnd 119. From 120 to 135 it zooms down while fading in, and at 136 it
	/// snaps to its final size and alpha, which then stay.
	/// </summary>
	void WordInfoHalfUpdate() {
		if(          BattleManager.AfterEnd <= 119 ) Image.color = new Color( 1f, 1f, 1f, 0f );
		else if( 120 <= BattleManager.AfterEnd && BattleManager.AfterEnd <= 135 ) {
			// Alpha grows in sixteenths of CommonAlpha[2]: AfterEnd 120 gives 1/16 and 135 gives
			// the full value.
			Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] * 0.0625f * ( BattleManager.AfterEnd - 119 ) );
			// AfterEnd 120 gives 1.9375 times the default and 135 gives 1x.
			RectTransform.sizeDelta = new Vector3( DefaultScale.x * ( 1f + (          135 - BattleManager.AfterEnd ) * 0.0625f ),
												   DefaultScale.y * ( 1f + (          135 - BattleManager.AfterEnd ) * 0.0625f ),
												   DefaultScale.z
			);
		}
		else if( BattleManager.AfterEnd == 136 ) { Image.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] ); RectTransform.sizeDelta = DefaultScale; }
		// Result minus one equals Side for this side's win; a draw shows the draw sprite.
		if( ( int )BattleManager.Result - 1 == Side) Image.sprite = Sprite[ 0 ];
		else if( BattleManager.Result == BattleManager.ResultEnum.draw ) Image.sprite = Sprite[ 2 ];
		else Image.sprite = Sprite[ 1 ];
	}

	/// <summary>
	/// TrackInfo is written once at Start; TextTrackinfoUpdate changes only its alpha.
	/// </summary>
	void TextTrackinfoStart() {
		Text = gameObject.GetComponent< Text >();
		Text.text = BattleManager.TrackInfo;
	}

	void TextTrackinfoUpdate() {
		// Hidden during beats 0 and 1 of bar 0, and on Track 9 after beat 0 of BarEnd.
		if(       BattleManager.Bar == 0 && BattleManager.Beat < 2 
			|| ( GameSettings.Track == 9 && BattleManager.Bar == BattleManager.BarEnd && BattleManager.Beat >= 1 ) ) Text.color = new Color( 1f, 1f, 1f, 0f );
		else Text.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
	}

	/// <summary>
	/// Side is recorded, but the label below is the same for both sides.
	/// </summary>
	void TextOperatorinfoStart() {
		Text = gameObject.GetComponent<Text>();
		Side = Id % 10;
	}

	/// <summary>
	/// Hidden before BarSby. The text is rebuilt every frame from GameSettings, and once AfterEnd
	/// reaches 136 it shows the two final totals.
	/// </summary>
	void TextOperatorinfoUpdate() {
		if( BattleManager.Bar < BattleManager.BarSby ) Text.color = new Color( 1f, 1f, 1f, 0f );
		else Text.color = new Color( 1f, 1f, 1f, GameSettings.CommonAlpha[ 2 ] );
		if( BattleManager.AfterEnd >= 136 ) {
			// TotalScoreView sums each side's score, and Score2ScoreView formats it; both sides
			// appear in one "X VS Y" line.
			Text.text = BattleManager.Score2ScoreView( BattleManager.TotalScoreView( 0 ) ) + " VS " + BattleManager.Score2ScoreView( BattleManager.TotalScoreView( 1 ) );
		}
		else if( GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.League ) {
			// League labels show the stage as LeagueStage + 1. The wording depends on difficulty
			// and on whether the harder league is unlocked.
			if( !GameSettings.IsReplay ) {
				if(      GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard ) Text.text = "スペシャルリーグ 第" + ( GameSettings.LeagueStage + 1 ) + "戦";
				else if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal && GameSettings.EnableLeagueHard ) Text.text = "ベーシックリーグ 第" + ( GameSettings.LeagueStage + 1 ) + "戦";
				else if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal && !GameSettings.EnableLeagueHard ) Text.text = "リーグファイト 第" + ( GameSettings.LeagueStage + 1 ) + "戦";
			}
			else if( GameSettings.IsReplay &&  GameSettings.IsLeagueWon ) {
				// A replay after a league win shows one stage less than the other league labels.
				if(      GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard ) Text.text = "スペシャルリーグ 第" + ( GameSettings.LeagueStage + 1 - 1 ) + "戦 (リプレイ)";
				else if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal && GameSettings.EnableLeagueHard ) Text.text = "ベーシックリーグ 第" + ( GameSettings.LeagueStage + 1 - 1 ) + "戦 (リプレイ)";
				else if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal && !GameSettings.EnableLeagueHard ) Text.text = "リーグファイト 第" + ( GameSettings.LeagueStage + 1 - 1 ) + "戦 (リプレイ)";
			}
			else if( GameSettings.IsReplay && !GameSettings.IsLeagueWon ) {
				if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard            ) Text.text = "スペシャルリーグ 第" + ( GameSettings.LeagueStage + 1 ) + "戦 (リプレイ)";
				else if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal && GameSettings.EnableLeagueHard ) Text.text = "ベーシックリーグ 第" + ( GameSettings.LeagueStage + 1 ) + "戦 (リプレイ)";
				else if( GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal && !GameSettings.EnableLeagueHard ) Text.text = "リーグファイト 第" + ( GameSettings.LeagueStage + 1 ) + "戦 (リプレイ)";
			}
		}
		else if( GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Free || GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Demo ) {
			string[] operatorType = new string[ 2 ];
			for( int i=0; i<2; i++ ) {
				// Players are labelled 1P and 2P. An AI shows its strength as 9 - AiSkill, so
				// AiSkill 2 is shown as 7.
				if(      GameSettings.Operator[ i ] == GameSettings.OperatorEnum.player0 ) operatorType[ i ] = "1P";
			    else if( GameSettings.Operator[ i ] == GameSettings.OperatorEnum.player1 ) operatorType[ i ] = "2P";
			    else if( GameSettings.Operator[ i ] == GameSettings.OperatorEnum.ai )      operatorType[ i ] = "AI (強さ" + ( 9 - GameSettings.AiSkill ) + ")";
			}
			// The same "X VS Y" line is used for free play and demo, with a replay suffix added
			// when replaying.
			if(      !GameSettings.IsReplay ) Text.text = operatorType[ 0 ] + " VS " + operatorType[ 1 ];
			else if( GameSettings.IsReplay  ) Text.text = operatorType[ 0 ] + " VS " + operatorType[ 1 ] + " リプレイ";
		}
		else if( GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Tutorial ) {
			// The tutorial uses a fixed caption instead of operator names.
			Text.text = "遊び方の説明";
		}
	}
}
