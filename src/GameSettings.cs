/*
 * Keeps game-wide settings, session progress and battle tuning values in static fields of one
 * MonoBehaviour class, so any script can read or change them without holding an instance, and the
 * values outlive scene loads. Enums list the choices for window, language, league, operators and
 * colour modes, and the per-side arrays have two slots. The track length text asset is loaded from
 * Resources when the class is first initialised, and LeagueRank parses it to turn a league score
 * into a rank label.
 */
using UnityEngine;
using System;

public class GameSettings : MonoBehaviour
{
	//Window
	public enum WindowSizeEnum
	{
		x360,
		x540,
		x720,
		x900,
		x1080
	}

	public enum WindowTypeEnum
	{
		Window,
		FullScreen
	}

	//全般
	public enum LanguageEnum
	{
		Japanese,
		English
	}

	public static WindowSizeEnum WindowSize;
	public static WindowTypeEnum WindowType;
	public static LanguageEnum Language;
	public static bool ShowLyric;
	public static bool ShowScoreTurn;

	public static bool NewsReceived;
	public static string[] NewsText;

	//Window
	public enum BuildTypeEnum
	{
		None,
		Trial
	}

	public static string Version = "1.0.0";
	public static BuildTypeEnum BuildType = BuildTypeEnum.Trial;

	//Free/League
	public enum LengthEnum
	{
		half,
		full
	}

	public static int Track;
	public static LengthEnum Length;
	public static int AiSkill;

	public enum AiBehaviourEnum
	{
		Random,
		Only1,
		Only2,
		Only3,
		Only4
	}

	public static AiBehaviourEnum AiBehaviour;

	//Action
	public static int ScorePerTurnMax = 14414400;
	/// <summary>
	/// Three rows of eight rates. The first two rows are identical, while the third keeps 20 and 19
	/// and then drops to 1 from the third column onward.
	/// </summary>
	public static int[,] ScoreRate = {
		{ 20, 19, 18, 17, 16, 14, 12, 10 },
		{ 20, 19, 18, 17, 16, 14, 12, 10 },
		{ 20, 19,  1,  1,  1,  1,  1,  1 } 
	};

	//UI
	public enum ApplicationStatusEnum
	{
		None,
		Free,
		League,
		Session,
		Tutorial,
		Demo
	}

	public static ApplicationStatusEnum ApplicationStatus;
	public static int DemoTimes;
	public static int StoicCurrentScore;

	//System
	public static bool IsFirstBoot;
	public static bool IsLeagueWon;
	public static bool EnableLeagueHard;
	public static bool TitleNewsDenied;
	public static bool PurchaseInfoFinished;
	public static int[,] LogNoteOverScene;
	public static bool EnableReplay;
	public static bool IsReplay;
	public static string BuildTarget;

	//APIキー
	public static string CryptographyPublicKey = "<RSAKeyValue><Modulus>ph1oSw+RNGLxpYw5D/BSQMKqdo/UC5DzFFn9YLQbs7GcBe2oedegczWLpClZNeLat+IJKXhylDSdgdvkcayynetL/kZt5UT8UfIhuzHafGGt3kOn/pMk3oZvcecjwvEhKW0FRUuPawJ/bzCvMlS1yCmPDNe0QU7oQArC9GT8VQE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
	public static string CryptographyPrivateKey = "<RSAKeyValue><Modulus>ph1oSw+RNGLxpYw5D/BSQMKqdo/UC5DzFFn9YLQbs7GcBe2oedegczWLpClZNeLat+IJKXhylDSdgdvkcayynetL/kZt5UT8UfIhuzHafGGt3kOn/pMk3oZvcecjwvEhKW0FRUuPawJ/bzCvMlS1yCmPDNe0QU7oQArC9GT8VQE=</Modulus><Exponent>AQAB</Exponent><P>2QYw/ccJErjYN6OkBQCKFpKvxoGbT0pmHQ5TO289GqnwNkx8fv/ppb5ZwW0DRUKj40ehBAaUwQclvlUH+L+2uw==</P><Q>w/Khv715/YmMbPaab5JJy6ZfmTkPpXw2/Hv5lAEVmqyosnzb0BSBvXFrcvAvIhw27+Qo+PxWVhJ/2Pn+rcVNcw==</Q><DP>aXbAyBK5Lgf1ytQTGPsyH9YY5XaGavnUtboIaJGeOB7tRPXWakEi4hCmvYCkXjwMOJ7OeI5aK5O1m9DmltNTkQ==</DP><DQ>k0Q8qqWWFKYXAyHH6gixK7yL5tWK293iWZo3djPmb8xKMXNDpTx0UdP3ZHf9hI5d/6ej35WOsbvPmFwzO5io3w==</DQ><InverseQ>WTPgaKZI6dHR/ujiunn/2iff9WnCbuIGeY3wIIW1bCgupx00m1s2vJF3iUdsG47E9P5GjGDicgrnL67t3uaQ0g==</InverseQ><D>M6/iy7hETjCbUA+ZkcQNU+k+cTW/nPm1KRf3Jyfjlr4k9hNE4OSfIDoBAUt8Xq//rke+4hCAVm0otUdehaBe0xPr/RfUxqHxWE1PYxjiOyOtjNKO/f3BBkqD4k7Fnp58IQuEOfE1tGQ1vYatXRzUd3Tx3dN+an1i49wYrlkddyE=</D></RSAKeyValue>";

	//League
	public enum LeagueDifficultyEnum
	{
		Normal,
		Hard
	}

	public static int LeagueStage;
	public static int LeagueCharacter;
	public static bool[,] LeagueCleared = new bool[2, 8];
	public static int LeagueCurrentScore;
	public static bool LeagueHold;
	public static bool LeagueDifferentColor;
	public static LeagueDifficultyEnum LeagueDifficulty;
	public static int[,] LeagueAiSkillStage = { { 8, 8, 7, 7, 6, 6, 5 }, { 5, 5, 4, 4, 3, 3, 2 } };

	//Session
	public static float Playtime;

	public static int[] StoicScore = new int[16];

	//Game
	public enum OperatorEnum
	{
		player0,
		player1,
		ai,
		replay
	}

	public static OperatorEnum[] Operator = new OperatorEnum[2];
	public static int[] Character = new int[2];

	//Battle
	public static float StageLong = 27f;
	public static float CameraYMin = -3f;
	public static float CameraYMax = 0f;
	public static float CameraSizeMin = 1.5f;
	public static float CameraSizeMax = 4.5f;
	public static float CharacterDistance = 2.5f;

	//操作
	public enum DifferentColorEnum
	{
		None,
		Auto,
		Desired
	}

	public static DifferentColorEnum[] DifferentColor = new DifferentColorEnum[2];
	public static int[,] KeyConfig = new int[2, 9];
	public static float BGMVolume = 1f;
	public static float SEVolume = 1f;

	//Battle:Character
	public static float PlaytimeMax = 359999f;

	public enum LevelChangeEnum
	{
		auto,
		static0,
		static1,
		static2
	}

	public static LevelChangeEnum[] LevelChange = new LevelChangeEnum[2];

	/// <summary>
	/// Both stretch limits are sixteenths: 3/16 = 0.1875 while moving and 1/16 = 0.0625 when
	/// neutral.
	/// </summary>
	public static float CharacterStretchMaxMotion = 1f / 16f * 3f;
	public static float CharacterStretchMaxNeutral = 1f / 16f;

	//Battle:Miracle
	public static int[] CharacterBack = new int[6];

	//Battle:Note
	public static float JoyStickInputClear = 0.05f;
	/// <summary>
	/// Alpha steps in sixteenths: 0.25, 0.5, 0.75, 0.9375 and finally 0.0625.
	/// </summary>
	public static float[] CommonAlpha = { 1f / 16f * 4f, 1f / 16f * 8f, 1f / 16f * 12f, 1f / 16f * 15f, 1f / 16f };

	//外部ファイル
	public static string LengthList = Resources.Load<TextAsset>("TextAsset/TrackLength").text;


	/// <summary>
	/// Builds the rank suffix shown after a league score. The maximum is summed from every track
	/// row except the given Character's own, so seven of the eight rows count.
	/// </summary>
	public static string LeagueRank(int Character, int Level, int Score)
	{
		int LimitScore = 0;
		int LimitScoreMax = 0;
		// Each pass splits the whole LengthList again. For Level 0, row i adds column 3 minus
		// column 2; for Level 1, it adds column 4 minus column 2. Any other Level adds nothing,
		// leaving LimitScore at 0.
		for (int i = 0; i < 8; i++)
		{
			if (i != Character)
			{
				if (Level == 0)
				{
					LimitScore += int.Parse(LengthList.Split('\n')[i].Split(',')[3]) - int.Parse(LengthList.Split('\n')[i].Split(',')[2]);
				}
				else if (Level == 1)
				{
					LimitScore += int.Parse(LengthList.Split('\n')[i].Split(',')[4]) - int.Parse(LengthList.Split('\n')[i].Split(',')[2]);
				}
			}
		}
		// Example: spans summing to 100 give 100 * 1000 / 2 = 50000.
		LimitScoreMax = LimitScore * 1000 / 2;
		// A zero score returns an empty label before any comparison with the maximum, so it comes
		// back empty even when LimitScoreMax is also 0.
		if(Score == 0)
		{
			return string.Empty;
		}
		else if (Score == LimitScoreMax)
		{
			return " (PERFECT!!)";
		}
		else if (Score >= LimitScoreMax / 100 * 99)
		{
			return " (ランク S+++)";
		}
		else if (Score >= LimitScoreMax / 20 * 19)
		{
			return " (ランク S++)";
		}
		else if (Score > LimitScoreMax / 20 * 12)
		{
			return " (ランク S+)";
		}
		else
		{
			return " (ランク S)";
		}
	}
}
