/*
 * Runs the whole front-end menu as a frame-by-frame state machine. Start picks the first page from
 * the status the previous scene left behind. Each Update then reads keyboard and joystick input,
 * runs the page logic and advances the transition counters. Pages are PageEnum values held in
 * Page. A page handler acts only once PageChange has counted up to 16, and AfterFrame spreads slow
 * work such as file access, web requests and scene loads over extra frames. Choices are written
 * into the static GameSettings, and progress is saved as RSA-encrypted text, or to PlayerPrefs on
 * macOS players, after which AfterSave routes to the next page.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu state lives in this class's public fields and game state lives in GameSettings. Nothing
/// resets between pages on its own, so every page change assigns Item0p, Item0pChange, Page,
/// PageChange and PageChangeDirection together.
/// </summary>
public class MenuManager : MonoBehaviour
{
	private void Awake()
	{
		// With vSync off, targetFrameRate governs pacing. Update reapplies the rate from fpsto
		// every frame, so changing fpsto at run time takes effect on the next frame.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		Debug.Log("appstatus" + GameSettings.ApplicationStatus);

		// プラットフォームに合わせてビルドターゲットを設定
		if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// BuildTarget becomes a plain platform string. Any platform not listed, including the
			// macOS editor, gets an empty string.
			GameSettings.BuildTarget = "WindowsPlayer";
		}
		else if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			GameSettings.BuildTarget = "OSXPlayer";
		}
		else if (Application.platform == RuntimePlatform.WebGLPlayer)
		{
			GameSettings.BuildTarget = "WebGLPlayer";
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			GameSettings.BuildTarget = "WindowsEditor";
		}
		else
		{
			GameSettings.BuildTarget = string.Empty;
		}

		// キーコンフィグの初期化
		if (GameSettings.KeyConfig[0, 0] == 0)
		{
			// A zero in the first slot is treated as an unset mapping, so only then does player 0
			// get the default keyboard layout, in the slot order CheckInput uses. Player 1's row
			// is left as it is.
			GameSettings.KeyConfig[0, 0] = (int)KeyCode.Z;
			GameSettings.KeyConfig[0, 1] = (int)KeyCode.X;
			GameSettings.KeyConfig[0, 2] = (int)KeyCode.C;
			GameSettings.KeyConfig[0, 3] = (int)KeyCode.V;
			GameSettings.KeyConfig[0, 4] = (int)KeyCode.Q;
			GameSettings.KeyConfig[0, 5] = (int)KeyCode.UpArrow;
			GameSettings.KeyConfig[0, 6] = (int)KeyCode.DownArrow;
			GameSettings.KeyConfig[0, 7] = (int)KeyCode.LeftArrow;
			GameSettings.KeyConfig[0, 8] = (int)KeyCode.RightArrow;
		}
	}

	private void Start()
	{
		// Start runs once per scene load, so BeforeSave sees the ApplicationStatus left by the
		// previous scene and picks the opening page from it.
		BeforeSave();
	}

	private void Update()
	{
		Application.targetFrameRate = fpsto;
		// Input must be sampled before Menu runs, because every page handler reads the edge flags
		// CheckInput fills for this frame.
		Common();
		CheckInput();

		if (Page == PageEnum.FreeOperatorSelect && PageChange == 15 && PageChangeDirection == -1)
		{
			InputB[0] = true;
		}

		Menu();
		Debug.Log((int)GameSettings.DifferentColor[0] + " / " + (int)GameSettings.DifferentColor[1] + " / " + GameSettings.LeagueDifferentColor);
	}

	/// <summary>
	/// Builds this frame's one-shot input flags for two players from the GameSettings.KeyConfig
	/// table. Each entry there is either a KeyCode value below 1000 or an encoded joystick axis
	/// direction. Axes are first turned into edge events, so an axis held at full deflection fires
	/// once, like a key press.
	/// </summary>
	private void CheckInput()
	{
		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				// AxisDown is a one-frame event: it is cleared every frame and set only on the
				// frame an axis first reaches full deflection.
				AxisDown[i, j] = 0f;

				// ジョイスティック入力クリア
				if (AxisDownLock[i, j])
				{
					// Axes 1–2 and 3–4 are unlocked as pairs. Both axes of the pair must return
					// within JoyStickInputClear of centre before either can fire again, which
					// stops a stick rolled into a diagonal from producing a second event.
					if (j == 0 || j == 1)
					{
						// Axis names are built as JoystickNAxisM with 1-based numbers; for
						// example, i = 1 and j = 2 reads Joystick2Axis3. These names must exist in
						// the project's input settings, or GetAxisRaw throws.
						if (Mathf.Abs(Input.GetAxisRaw("Joystick" + (i + 1) + "Axis1")) <= GameSettings.JoyStickInputClear 
							&& Mathf.Abs(Input.GetAxisRaw("Joystick" + (i + 1) + "Axis2")) <= GameSettings.JoyStickInputClear)
						{
							AxisDownLock[i, 0] = false;
							AxisDownLock[i, 1] = false;
						}
					}
					if (j == 2 || j == 3)
					{
						if (Mathf.Abs(Input.GetAxisRaw("Joystick" + (i + 1) + "Axis3")) <= GameSettings.JoyStickInputClear 
							&& Mathf.Abs(Input.GetAxisRaw("Joystick" + (i + 1) + "Axis4")) <= GameSettings.JoyStickInputClear)
						{
							AxisDownLock[i, 2] = false;
							AxisDownLock[i, 3] = false;
						}
					}
				}

				// ジョイスティックの軸負値
				if (!AxisDownLock[i, j] && Input.GetAxisRaw("Joystick" + (i + 1) + "Axis" + (j + 1)) == -1f)
				{
					// Only an exact -1 counts, so partial tilts never fire. Firing locks this axis
					// and its partner, so the pair stays silent until the stick is recentred.
					AxisDown[i, j] = -1f;
					AxisDownLock[i, j] = true;
					if (j == 0) AxisDownLock[i, 1] = true;
					if (j == 1) AxisDownLock[i, 0] = true;
					if (j == 2) AxisDownLock[i, 3] = true;
					if (j == 3) AxisDownLock[i, 2] = true;
				}

				// ジョイスティックの軸正値
				if (!AxisDownLock[i, j] && Input.GetAxisRaw("Joystick" + (i + 1) + "Axis" + (j + 1)) == 1f)
				{
					// The positive test runs after the negative one, but it cannot fire in the
					// same frame because the lock just set blocks it.
					AxisDown[i, j] = 1f;
					AxisDownLock[i, j] = true;
					if (j == 0) AxisDownLock[i, 1] = true;
					if (j == 1) AxisDownLock[i, 0] = true;
					if (j == 2) AxisDownLock[i, 3] = true;
					if (j == 3) AxisDownLock[i, 2] = true;
				}
			}
		}

		// Rows are players and columns are button slots 0–8. keyDown holds edges; keyHeld holds
		// the current level and is used only for the pause slot.
		bool[,] keyDown = new bool[2, 9];
		bool[,] keyHeld = new bool[2, 9];
		for (int k = 0; k < 2; k++)
		{
			for (int l = 0; l < 9; l++)
			{
				// キーボードの1回目押下
				if (GameSettings.KeyConfig[k, l] < 1000 && Input.GetKeyDown((KeyCode)GameSettings.KeyConfig[k, l]))
				{
					// Codes below 1000 are cast straight to KeyCode. A code of 0 converts to
					// KeyCode.None, which never reports a press, so an unbound slot stays silent.
					keyDown[k, l] = true;
				}
				// キーボードの長押し
				if (GameSettings.KeyConfig[k, l] < 1000 && Input.GetKey((KeyCode)GameSettings.KeyConfig[k, l]))
				{
					keyHeld[k, l] = true;
				}
				// ジョイスティック軸負値1回目押下
				if (GameSettings.KeyConfig[k, l] >= 1000 && GameSettings.KeyConfig[k, l] % 10 == 0 && AxisDown[GameSettings.KeyConfig[k, l] % 1000 / 100 - 1, GameSettings.KeyConfig[k, l] % 100 / 10 - 1] == -1f)
				{
					// Joystick codes are 1000 + stick*100 + axis*10 + sign, with 1-based stick and
					// axis, and sign 0 for negative or 1 for positive. For 1231: 1231 % 1000 / 100
					// - 1 = 1 (second stick), 1231 % 100 / 10 - 1 = 2 (third axis) and 1231 % 10 =
					// 1, so the code matches AxisDown[1, 2] == 1.
					keyDown[k, l] = true;
				}
				// ジョイスティック軸正値1回目押下
				if (GameSettings.KeyConfig[k, l] >= 1000 && GameSettings.KeyConfig[k, l] % 10 == 1 && AxisDown[GameSettings.KeyConfig[k, l] % 1000 / 100 - 1, GameSettings.KeyConfig[k, l] % 100 / 10 - 1] == 1f)
				{
					keyDown[k, l] = true;
				}
			}
		}

		// キーに応じて入力変数を設定
		if (keyDown[0, 0]) { InputA[0] = true; } else { InputA[0] = false; }
		// The column order fixes the meaning of each KeyConfig slot: 0 A, 1 B, 2 X, 3 Y, 4 Pause,
		// 5 Up, 6 Down, 7 Left, 8 Right. Every Input array is rewritten each frame, so a flag is
		// true only on the frame its key went down.
		if (keyDown[0, 1]) { InputB[0] = true; } else { InputB[0] = false; }
		if (keyDown[0, 2]) { InputX[0] = true; } else { InputX[0] = false; }
		if (keyDown[0, 3]) { InputY[0] = true; } else { InputY[0] = false; }
		if (keyDown[0, 4]) { InputPause[0] = true; } else { InputPause[0] = false; }
		if (keyDown[0, 5]) { InputUp[0] = true; } else { InputUp[0] = false; }
		if (keyDown[0, 6]) { InputDown[0] = true; } else { InputDown[0] = false; }
		if (keyDown[0, 7]) { InputLeft[0] = true; } else { InputLeft[0] = false; }
		if (keyDown[0, 8]) { InputRight[0] = true; } else { InputRight[0] = false; }
		if (keyDown[1, 0]) { InputA[1] = true; } else { InputA[1] = false; }
		if (keyDown[1, 1]) { InputB[1] = true; } else { InputB[1] = false; }
		if (keyDown[1, 2]) { InputX[1] = true; } else { InputX[1] = false; }
		if (keyDown[1, 3]) { InputY[1] = true; } else { InputY[1] = false; }
		if (keyDown[1, 4]) { InputPause[1] = true; } else { InputPause[1] = false; }
		if (keyDown[1, 5]) { InputUp[1] = true; } else { InputUp[1] = false; }
		if (keyDown[1, 6]) { InputDown[1] = true; } else { InputDown[1] = false; }
		if (keyDown[1, 7]) { InputLeft[1] = true; } else { InputLeft[1] = false; }
		if (keyDown[1, 8]) { InputRight[1] = true; } else { InputRight[1] = false; }
		// InputKeepPause is the only level-triggered flag: it stays true for as long as the pause
		// key is held.
		if (keyHeld[0, 4]) { InputKeepPause[0] = true; } else { InputKeepPause[0] = false; }
		if (keyHeld[1, 4]) { InputKeepPause[1] = true; } else { InputKeepPause[1] = false; }

		// いずれかのキーを押下したか判定
		InputAnyKey = false;
		// Scans KeyCode values 0–509 with GetKeyDown, skipping 323–349 so those codes never count
		// as an any-key press. In Menu, only the LoadNoFile page reads InputAnyKey.
		for (int m = 0; m < 510; m++)
		{
			// 除外
			if (m >= 323 && m <= 329) continue;
			if (m >= 330 && m <= 349) continue;

			// 判定
			if (Input.GetKeyDown((KeyCode)m))
			{
				InputAnyKey = true;
			}
		}

		// キーコンフィグ可能ないずれかのキーを押下したか判定
		InputAnyKeyConfigured = false;
		// True when any mapped button of either player went down this frame, joystick axes
		// included. The title page uses it, so the title can be left only with a configured
		// control.
		for (int n = 0; n < 2; n++)
		{
			for (int button = 0; button < 9; button++)
			{
				// 判定
				if (keyDown[n, button] && !InputAnyKeyConfigured)
				{
					InputAnyKeyConfigured = true;
				}
			}
		}
	}

	/// <summary>
	/// Refreshes the frame-rate text and adds to the play time, both from Time.deltaTime.
	/// </summary>
	private void Common()
	{
		// FPS表示
		if (Time.deltaTime != 0f)
		{
			// Shows 1 / deltaTime rounded, so a deltaTime of 0.0167 gives 60 FPS. A zero delta
			// would divide by zero, so a question mark is shown instead.
			TestFps = Mathf.RoundToInt(1f / Time.deltaTime).ToString() + " FPS";
		}
		else
		{
			TestFps = "? FPS";
		}

		// プレイ時間カウント
		if (GameSettings.Playtime + Time.deltaTime <= GameSettings.PlaytimeMax)
		{
			// Time is added only while the sum stays at or below PlaytimeMax, so Playtime stops
			// short of the cap rather than clamping to it. With a cap of 100, a total of 99.99 and
			// a delta of 0.02, the frame is dropped and Playtime stays at 99.99.
			GameSettings.Playtime += Time.deltaTime;
		}
	}

	/// <summary>
	/// Runs one frame of the page state machine. Every page block is tested in source order against
	/// Page and PageChange == 16. A block that switches Page also sets PageChange to 0, so later
	/// blocks in the same call skip the new page. The counter steps at the end then move
	/// PageChange, Item*Change and Entry*Change toward their rest values, and pages accept input
	/// again only at rest.
	/// </summary>
	private void Menu()
	{
		// SlideTime advances 4 per frame and wraps to 0 at 7680, a cycle of 1920 frames. The
		// equality test works only because 7680 is a multiple of 4.
		SlideTime += 4;
		if (SlideTime == 7680)
		{
			SlideTime = 0;
		}

		// A page handler sets these change flags for one frame, and they are cleared at the start
		// of the next Menu call. Anything reading them therefore sees each toggle as a single
		// pulse.
		if (OptionChange)
		{
			OptionChange = false;
		}
		if (ColorChange0p)
		{
			ColorChange0p = false;
		}
		if (ColorChange1p)
		{
			ColorChange1p = false;
		}

		// 画面ごとの処理
		if (Page == PageEnum.Title && PageChange == 16)
		{
			// On the title page, any configured button leaves, but only while AfterFrame is 0 or
			// 1. Once the idle count has reached AfterFrame 2, the demo starts even if a button is
			// pressed. The news prompt is offered only when news hasn't been received or refused
			// and the build isn't Trial.
			if (InputAnyKeyConfigured && AfterFrame <= 1)
			{
				if (!GameSettings.NewsReceived && !GameSettings.TitleNewsDenied && GameSettings.BuildType != GameSettings.BuildTypeEnum.Trial)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.NewsReceiveConfirm;
					PageChange = 0;
					PageChangeDirection = 1;
					AfterFrame = 0;
				}
				else
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.Index;
					PageChange = 0;
					PageChangeDirection = 1;
					AfterFrame = 0;
				}
			}
			else if (AfterFrame == 0)
			{
				// The first title frame only arms AfterFrame, so the idle countdown starts one
				// frame later.
				AfterFrame = 1;
			}
			else if (AfterFrame == 1)
			{
				// TitleTime counts up by 4 per frame until it equals 7680, which is 1920 frames
				// without input; the next frame then launches the demo. TitleTime is not cleared
				// here; returning from Index with B resets it to 0.
				TitleTime += 4;
				if (TitleTime == 7680)
				{
					AfterFrame = 2;
				}
			}
			else if (AfterFrame == 2)
			{
				// Sets up a demo with both sides AI. DemoTimes (0–15) picks track DemoTimes % 8
				// and length DemoTimes / 8. An even count pits the next character against the
				// track's own, and an odd count the previous one. DemoTimes 5 gives track 5,
				// length index 0 and characters 4 and 5; DemoTimes 14 gives track 6, length index
				// 1 and characters 7 and 6.
				GameSettings.Operator[0] = GameSettings.OperatorEnum.ai;
				GameSettings.Operator[1] = GameSettings.OperatorEnum.ai;
				GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.auto;
				GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.auto;
				GameSettings.ApplicationStatus = GameSettings.ApplicationStatusEnum.Demo;
				GameSettings.Track = GameSettings.DemoTimes % 8;
				GameSettings.Length = (GameSettings.LengthEnum)(GameSettings.DemoTimes / 8);
				GameSettings.AiSkill = 5;
				if (GameSettings.DemoTimes % 2 == 0)
				{
					GameSettings.Character[0] = GameSettings.DemoTimes % 8 + 1;
					GameSettings.Character[1] = GameSettings.DemoTimes % 8;
				}
				else if (GameSettings.DemoTimes % 2 == 1)
				{
					GameSettings.Character[0] = GameSettings.DemoTimes % 8 - 1;
					GameSettings.Character[1] = GameSettings.DemoTimes % 8;
				}
				// DemoTimes wraps after 15, so the sixteen track and length combinations play in
				// turn.
				if (GameSettings.DemoTimes < 15)
				{
					GameSettings.DemoTimes++;
				}
				else
				{
					GameSettings.DemoTimes = 0;
				}
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LoadSceneBattle;
				PageChange = 0;
				PageChangeDirection = 1;
				AfterFrame = 0;
			}
		}

		if (Page == PageEnum.Index && PageChange == 16)
		{
			// Hard league unlocks the first time Index is shown after any character has cleared
			// the normal league, which is row 0 of LeagueCleared.
			if (!GameSettings.EnableLeagueHard)
			{
				for (int i = 0; i < 8; i++)
				{
					if (GameSettings.LeagueCleared[0, i])
					{
						GameSettings.EnableLeagueHard = true;
					}
				}
			}

			// Index items 0–5 wrap in both directions. Up and Down are tested before A and B in
			// one else-if chain, so only one action runs per frame.
			if (InputDown[0] && Item0p < 5)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 5)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 5;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0 && GameSettings.BuildType != GameSettings.BuildTypeEnum.Trial)
			{
				// League entry is blocked on Trial builds. A held run (LeagueHold) goes to the
				// continue-or-delete page. Otherwise the player goes to difficulty choice if hard
				// is unlocked, or straight to character choice with both colour requests cleared
				// and the cursor on slot 4, the random slot.
				GameSettings.AiBehaviour = GameSettings.AiBehaviourEnum.Random;
				if (GameSettings.LeagueHold)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.LeagueFileSelect;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (GameSettings.EnableLeagueHard)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.LeagueDifficultySelect;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else
				{
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
					GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
					Item0p = 4;
					Item0pChange = 8;
					Entry0p = false;
					Entry0pChange = 8;
					Page = PageEnum.LeagueCharacterSelect;
					PageChange = 0;
					PageChangeDirection = 1;
				}
			}
			else if (InputA[0] && Item0p == 1)
			{
				// Free battle starts from fixed defaults that FreeFinal can change later:
				// automatic levels, AiSkill 8 and plain colours.
				GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.auto;
				GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.auto;
				GameSettings.AiSkill = 8;
				GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.FreeOperatorSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 2 && GameSettings.BuildType != GameSettings.BuildTypeEnum.Trial)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.CharaGallery;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 3 && GameSettings.BuildType != GameSettings.BuildTypeEnum.Trial)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.JukeBox;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 4 && GameSettings.BuildType != GameSettings.BuildTypeEnum.Trial)
			{
				// Once news has been received, item 4 shows the stored log. Otherwise GalleryNews
				// records that the confirm page was reached from Index, so its exits return here
				// with the cursor on item 4.
				if (GameSettings.NewsReceived)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.NewsLog;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else
				{
					GalleryNews = true;
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.NewsReceiveConfirm;
					PageChange = 0;
					PageChangeDirection = 1;
				}
			}
			else if (InputA[0] && Item0p == 5)
			{
				// Both SaveAfter flags are cleared on entry, so AfterSave takes the preference
				// route only after PreferenceIndex is left with B.
				SaveAfterKeyConfig = false;
				SaveAfterPreference = false;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.PreferenceIndex;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputB[0])
			{
				// Leaving for the title resets TitleTime, so the idle countdown toward the demo
				// restarts from zero.
				GalleryNews = false;
				TitleTime = 0;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.Title;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.FreeOperatorSelect && PageChange == 16)
		{
			// The four modes are: 0 two humans; 1 a human on side 0 against AI; 2 AI against a
			// human on side 1 who uses player 0's controls; 3 AI against AI. Only mode 0 goes to
			// the two-controller select page.
			if (InputDown[0] && Item0p < 3)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 3)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 3;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				GameSettings.Operator[0] = GameSettings.OperatorEnum.player0;
				GameSettings.Operator[1] = GameSettings.OperatorEnum.player1;
				// Cursors start on slot 4, the random slot. Entry*Change is set to its rest value
				// of 16, so selection input is accepted as soon as the page transition finishes.
				Item0p = 4;
				Item0pChange = 8;
				Item1p = 4;
				Item1pChange = 8;
				Entry0p = false;
				Entry0pChange = 16;
				Entry1p = false;
				Entry1pChange = 16;
				Page = PageEnum.FreeCharacterSelectTwo;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				GameSettings.Operator[0] = GameSettings.OperatorEnum.player0;
				GameSettings.Operator[1] = GameSettings.OperatorEnum.ai;
				Item0p = 4;
				Item0pChange = 8;
				Item1p = 4;
				Item1pChange = 8;
				Entry0p = false;
				Entry0pChange = 16;
				Entry1p = false;
				Entry1pChange = 16;
				Page = PageEnum.FreeCharacterSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 2)
			{
				GameSettings.Operator[0] = GameSettings.OperatorEnum.ai;
				GameSettings.Operator[1] = GameSettings.OperatorEnum.player0;
				Item0p = 4;
				Item0pChange = 8;
				Item1p = 4;
				Item1pChange = 8;
				Entry0p = false;
				Entry0pChange = 16;
				Entry1p = false;
				Entry1pChange = 16;
				Page = PageEnum.FreeCharacterSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 3)
			{
				GameSettings.Operator[0] = GameSettings.OperatorEnum.ai;
				GameSettings.Operator[1] = GameSettings.OperatorEnum.ai;
				Item0p = 4;
				Item0pChange = 8;
				Item1p = 4;
				Item1pChange = 8;
				Entry0p = false;
				Entry0pChange = 16;
				Entry1p = false;
				Entry1pChange = 16;
				Page = PageEnum.FreeCharacterSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputB[0])
			{
				// Returns to Index with the cursor on item 1, the entry that led here.
				Item0p = 1;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		// キャラクタセレクト（2P）のコールバック
		if ((Page == PageEnum.FreeCharacterSelect && PageChange == 16) || (Page == PageEnum.LeagueCharacterSelect && PageChange == 16))
		{
			// Single-controller select shared by free and league modes: player 0's buttons pick
			// side 0 first, then side 1. AfterFrame 1 adds a one-frame pause between the last
			// confirmation settling and leaving the page.
			if (AfterFrame == 1)
			{
				if (Page == PageEnum.FreeCharacterSelect)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.FreeTrackSelect;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (Page == PageEnum.StoicCharacterSelect)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.StoicTrackSelect;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (Page == PageEnum.LeagueCharacterSelect)
				{
					// Choosing a league character starts a new run. LeagueHold marks a run in
					// progress, stage and score restart at 0, and SaveAfterLeagueCharacter makes
					// the following save continue to LeagueMain.
					GameSettings.LeagueHold = true;
					GameSettings.LeagueStage = 0;
					GameSettings.LeagueCurrentScore = 0;
					SaveAfterLeagueCharacter = true;
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.SaveTry;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				AfterFrame = 0;
			}
			else if (AfterFrame == 0 && Page == PageEnum.FreeCharacterSelect && Entry0p && Entry1p && Entry0pChange == 16 && Entry1pChange == 16)
			{
				// Free mode waits for both entries and both entry animations to reach 16. League
				// mode needs only side 0, so side 1 is never picked there.
				AfterFrame = 1;
			}
			else if (AfterFrame == 0 && Page == PageEnum.StoicCharacterSelect && Entry0p && Entry0pChange == 16)
			{
				AfterFrame = 1;
			}
			else if (AfterFrame == 0 && Page == PageEnum.LeagueCharacterSelect && Entry0p && Entry0pChange == 16)
			{
				AfterFrame = 1;
			}
			else if (AfterFrame == 0)
			{
				// Selection input is ignored while either entry animation is still running.
				if (Entry0pChange == 16 && Entry1pChange == 16)
				{
					// カーソル移動
					if (InputRight[0] && !Entry0p && !Entry1p && Item0p < 8)
					{
						// Slots 0–8 wrap at both ends. Side 0's cursor moves until side 0 is
						// entered; after that, the same buttons move side 1's cursor.
						Item0p++;
						Item0pChange = 0;
					}
					else if (InputRight[0] && !Entry0p && !Entry1p && Item0p == 8)
					{
						Item0p = 0;
						Item0pChange = 0;
					}
					else if (InputLeft[0] && !Entry0p && !Entry1p && Item0p > 0)
					{
						Item0p--;
						Item0pChange = 0;
					}
					else if (InputLeft[0] && !Entry0p && !Entry1p && Item0p == 0)
					{
						Item0p = 8;
						Item0pChange = 0;
					}
					else if (InputRight[0] && Entry0p && !Entry1p && Item1p < 8)
					{
						Item1p++;
						Item1pChange = 0;
					}
					else if (InputRight[0] && Entry0p && !Entry1p && Item1p == 8)
					{
						Item1p = 0;
						Item1pChange = 0;
					}
					else if (InputLeft[0] && Entry0p && !Entry1p && Item1p > 0)
					{
						Item1p--;
						Item1pChange = 0;
					}
					else if (InputLeft[0] && Entry0p && !Entry1p && Item1p == 0)
					{
						Item1p = 8;
						Item1pChange = 0;
					}
					// エントリー1P
					else if (InputA[0] && !Entry0p && !Entry1p)
					{
						// Slot 4 is the random slot. A on it draws from Random.Range(0, 9), which
						// yields 0–8, and redraws while the result is 4. It then only moves the
						// cursor to the drawn slot; a second A confirms.
						if (Item0p == 4)
						{
							int random;
							do
							{
								random = UnityEngine.Random.Range(0, 9);
							} while (random == 4);
							Item0p = random;
							Item0pChange = 0;
						}
						else
						{
							if (Page == PageEnum.LeagueCharacterSelect)
							{
								// Slots map to character ids by closing the gap at slot 4: slots
								// 0–3 stay the same and 5–8 become 4–7, so slot 6 selects
								// character 5. Because the mapping is one-to-one, equal cursors
								// mean the same character.
								if (Item0p <= 3)
								{
									GameSettings.LeagueCharacter = Item0p;
								}
								else if (Item0p >= 5)
								{
									GameSettings.LeagueCharacter = Item0p - 1;
								}
							}
							else
							{
								if (Item0p <= 3)
								{
									GameSettings.Character[0] = Item0p;
								}
								else if (Item0p >= 5)
								{
									GameSettings.Character[0] = Item0p - 1;
								}
							}
							Entry0p = true;
							Entry0pChange = 0;
							if (Page == PageEnum.LeagueCharacterSelect)
							{
								// The league remembers whether side 0 asked for the alternate
								// colour, because LeagueMain rebuilds DifferentColor from
								// LeagueDifferentColor before every league battle.
								if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.Desired)
								{
									GameSettings.LeagueDifferentColor = true;
								}
								else
								{
									GameSettings.LeagueDifferentColor = false;
								}
							}
						}
					}
					// エントリー2P
					else if (InputA[0] && Entry0p && !Entry1p)
					{
						if (Item1p == 4)
						{
							int random;
							do
							{
								random = UnityEngine.Random.Range(0, 9);
							} while (random == 4);
							Item1p = random;
							Item1pChange = 0;
						}
						else
						{
							if (Item1p <= 3)
							{
								GameSettings.Character[1] = Item1p;
							}
							else if (Item1p >= 5)
							{
								GameSettings.Character[1] = Item1p - 1;
							}
							Entry1p = true;
							Entry1pChange = 0;
						}
					}
					// エントリー1P取り消し
					else if (InputB[0] && !Entry0p && !Entry1p)
					{
						// B with nothing entered leaves the page. In free mode, the operator
						// cursor returns to the mode that was picked, worked out from the two
						// Operator values, and both colour requests are dropped.
						if (Page == PageEnum.FreeCharacterSelect)
						{
							if (GameSettings.Operator[0] == GameSettings.OperatorEnum.player0 && GameSettings.Operator[1] == GameSettings.OperatorEnum.ai)
							{
								Item0p = 1;
								Item0pChange = 8;
							}
							else if (GameSettings.Operator[0] == GameSettings.OperatorEnum.ai && GameSettings.Operator[1] == GameSettings.OperatorEnum.player0)
							{
								Item0p = 2;
								Item0pChange = 8;
							}
							else if (GameSettings.Operator[0] == GameSettings.OperatorEnum.ai && GameSettings.Operator[1] == GameSettings.OperatorEnum.ai)
							{
								Item0p = 3;
								Item0pChange = 8;
							}
							GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
							GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
							Page = PageEnum.FreeOperatorSelect;
							PageChange = 0;
							PageChangeDirection = -1;
						}
						else if (Page == PageEnum.StoicCharacterSelect)
						{
							Item0p = 1;
							Item0pChange = 8;
							Page = PageEnum.Index;
							PageChange = 0;
							PageChangeDirection = -1;
						}
						else if (Page == PageEnum.LeagueCharacterSelect)
						{
							// In league mode, B returns to where the player came from: Index while
							// hard is locked, or the difficulty page with the cursor on the
							// current difficulty.
							if (!GameSettings.EnableLeagueHard)
							{
								Item0p = 0;
								Item0pChange = 8;
								Page = PageEnum.Index;
								PageChange = 0;
								PageChangeDirection = -1;
							}
							else if (GameSettings.EnableLeagueHard && GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal)
							{
								Item0p = 0;
								Item0pChange = 8;
								Page = PageEnum.LeagueDifficultySelect;
								PageChange = 0;
								PageChangeDirection = -1;
							}
							else if (GameSettings.EnableLeagueHard && GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard)
							{
								Item0p = 1;
								Item0pChange = 8;
								Page = PageEnum.LeagueDifficultySelect;
								PageChange = 0;
								PageChangeDirection = -1;
							}
						}
					}
					// エントリー2P取り消し
					else if (InputB[0] && Entry0p && !Entry1p)
					{
						// B after side 0 is entered only withdraws that entry, so side 0 can
						// choose again.
						Entry0p = false;
						Entry0pChange = 0;
					}
					// 1P色変え
					else if (InputPause[0] && !Entry0p && !Entry1p)
					{
						// Pause toggles the colour request of the side being chosen. Any value
						// other than Desired, including Auto, becomes Desired.
						if (GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.Desired)
						{
							GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.Desired;
						}
						else if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.Desired)
						{
							GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
						}
						ColorChange0p = true;
					}
					// 2P色変え
					else if (InputPause[0] && Entry0p && !Entry1p)
					{
						if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired)
						{
							GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.Desired;
						}
						else if (GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.Desired)
						{
							GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
						}
						ColorChange1p = true;
					}
				}

				// 色変え判定1
				if (Page == PageEnum.FreeCharacterSelect)
				{
					// Recomputes side 1's colour every frame. A Desired request is kept. Otherwise
					// the colour is None, unless side 0 is entered, both cursors are on the same
					// slot and side 0 asked for nothing; then side 1 becomes Auto, so a mirror
					// match gets two colours. If side 0 is Auto, no branch matches and side 1
					// keeps its value.
					if (GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.Desired)
					{
						GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.Desired;
					}
					else if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired && !Entry0p)
					{
						GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
					}
					else if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired && Entry0p && Item0p != Item1p)
					{
						GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
					}
					else if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired && Entry0p && Item0p == Item1p && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.Desired)
					{
						GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
					}
					else if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired && Entry0p && Item0p == Item1p && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None)
					{
						GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.Auto;
					}
				}
			}
		}

		if (Page == PageEnum.FreeCharacterSelectTwo && PageChange == 16)
		{
			// Two-controller select: each side uses its own player's buttons and confirms
			// independently. Once both entries and their animations are done, one more frame
			// passes before track selection opens.
			if (AfterFrame == 1)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.FreeTrackSelect;
				PageChange = 0;
				PageChangeDirection = 1;
				AfterFrame = 0;
			}
			else if (AfterFrame == 0 && Entry0p && Entry1p && Entry0pChange == 16 && Entry1pChange == 16)
			{
				AfterFrame = 1;
			}
			else if (AfterFrame == 0)
			{
				// 1Pのカーソル移動
				if (Entry0pChange == 16)
				{
					// Side 0 reads only player 0's inputs, and its cursor freezes once the side is
					// entered.
					if (InputRight[0] && Item0p < 8 && !Entry0p && Entry0pChange == 16)
					{
						Item0p++;
						Item0pChange = 0;
					}
					else if (InputRight[0] && Item0p == 8 && !Entry0p && Entry0pChange == 16)
					{
						Item0p = 0;
						Item0pChange = 0;
					}
					else if (InputLeft[0] && Item0p > 0 && !Entry0p && Entry0pChange == 16)
					{
						Item0p--;
						Item0pChange = 0;
					}
					else if (InputLeft[0] && Item0p == 0 && !Entry0p && Entry0pChange == 16)
					{
						Item0p = 8;
						Item0pChange = 0;
					}
					else if (InputA[0] && !Entry0p && Entry0pChange == 16)
					{
						if (Item0p == 4)
						{
							int random;
							do
							{
								random = UnityEngine.Random.Range(0, 9);
							} while (random == 4);
							Item0p = random;
							Item0pChange = 0;
						}
						else
						{
							if (Item0p <= 3)
							{
								GameSettings.Character[0] = Item0p;
							}
							else if (Item0p >= 5)
							{
								GameSettings.Character[0] = Item0p - 1;
							}
							Entry0p = true;
							Entry0pChange = 0;
						}
					}
					else if (InputB[0] && Entry0p && Entry0pChange == 16)
					{
						// B first withdraws side 0's entry. A second B leaves for
						// FreeOperatorSelect only when neither side is entered and both animations
						// are at rest, and it clears both colour requests.
						Entry0p = false;
						Entry0pChange = 0;
					}
					else if (InputB[0] && !Entry0p && Entry0pChange == 16 && !Entry1p && Entry1pChange == 16)
					{
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.FreeOperatorSelect;
						PageChange = 0;
						PageChangeDirection = -1;
						GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
						GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
					}
					else if (InputPause[0] && !Entry0p)
					{
						if (GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.Desired)
						{
							GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.Desired;
						}
						else if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.Desired)
						{
							GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
						}
						ColorChange0p = true;
					}
				}

				// 2Pのカーソル移動
				if (Entry1pChange == 16)
				{
					// Side 1 mirrors side 0 using player 1's inputs, but side 1 cannot leave the
					// page with B.
					if (InputRight[1] && Item1p < 8 && !Entry1p && Entry1pChange == 16)
					{
						Item1p++;
						Item1pChange = 0;
					}
					else if (InputRight[1] && Item1p == 8 && !Entry1p && Entry1pChange == 16)
					{
						Item1p = 0;
						Item1pChange = 0;
					}
					else if (InputLeft[1] && Item1p > 0 && !Entry1p && Entry1pChange == 16)
					{
						Item1p--;
						Item1pChange = 0;
					}
					else if (InputLeft[1] && Item1p == 0 && !Entry1p && Entry1pChange == 16)
					{
						Item1p = 8;
						Item1pChange = 0;
					}
					else if (InputA[1] && Item1p <= 8 && !Entry1p && Entry1pChange == 16)
					{
						if (Item1p == 4)
						{
							int random;
							do
							{
								random = UnityEngine.Random.Range(0, 9);
							} while (random == 4);
							Item1p = random;
							Item1pChange = 0;
						}
						else
						{
							if (Item1p <= 3)
							{
								GameSettings.Character[1] = Item1p;
							}
							else if (Item1p >= 5)
							{
								GameSettings.Character[1] = Item1p - 1;
							}
							Entry1p = true;
							Entry1pChange = 0;
						}
					}
					else if (InputB[1] && Entry1p && Entry1pChange == 16)
					{
						Entry1p = false;
						Entry1pChange = 0;
					}
					else if (InputPause[1] && !Entry1p)
					{
						if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired)
						{
							GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.Desired;
						}
						else if (GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.Desired)
						{
							GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
						}
						ColorChange1p = true;
					}
				}

				// 色変え判定2
				if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.Desired)
				{
					// Applies the same colour rule as the single-controller page to each side
					// against the other. A side that asked for no colour becomes Auto only when
					// both cursors match, the other side is entered and the other side also asked
					// for nothing.
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.Desired;
				}
				else if (GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.Desired && !Entry1p)
				{
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				}
				else if (GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.Desired && Entry1p && Item0p != Item1p)
				{
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				}
				else if (GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.Desired && Entry1p && Item0p == Item1p && GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.Desired)
				{
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				}
				else if (GameSettings.DifferentColor[0] != GameSettings.DifferentColorEnum.Desired && Entry1p && Item0p == Item1p && GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.None)
				{
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.Auto;
				}
				if (GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.Desired)
				{
					GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.Desired;
				}
				else if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired && !Entry0p)
				{
					GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
				}
				else if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired && Entry0p && Item0p != Item1p)
				{
					GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
				}
				else if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired && Entry0p && Item0p == Item1p && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.Desired)
				{
					GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
				}
				else if (GameSettings.DifferentColor[1] != GameSettings.DifferentColorEnum.Desired && Entry0p && Item0p == Item1p && GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None)
				{
					GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.Auto;
				}
			}
		}

		if (Page == PageEnum.FreeTrackSelect && PageChange == 16)
		{
			// 舞台を移動
			if (InputRight[0] && Item0p < 15)
			{
				// The track list has 16 entries: 0–7 are tracks 0–7 at half length and 8–15 are
				// the same tracks at full length, so entry 11 is track 3 at full length.
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputRight[0] && Item0p == 15)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p == 0)
			{
				Item0p = 15;
				Item0pChange = 0;
			}
			else if (InputA[0])
			{
				// Trial builds accept only entries 0 and 1; A elsewhere does nothing. Level
				// change, AiSkill and AiBehaviour return to their defaults each time a track is
				// confirmed.
				if (GameSettings.BuildType != GameSettings.BuildTypeEnum.Trial || (GameSettings.BuildType == GameSettings.BuildTypeEnum.Trial && Item0p <= 1))
				{
					if (Item0p <= 7)
					{
						GameSettings.Track = Item0p;
						GameSettings.Length = GameSettings.LengthEnum.half;
					}
					else if (Item0p >= 8 && Item0p <= 15)
					{
						GameSettings.Track = Item0p - 8;
						GameSettings.Length = GameSettings.LengthEnum.full;
					}
					GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.auto;
					GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.auto;
					GameSettings.AiSkill = 8;
					GameSettings.AiBehaviour = GameSettings.AiBehaviourEnum.Random;
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.FreeFinal;
					PageChange = 0;
					PageChangeDirection = 1;
				}
			}
			else if (InputB[0])
			{
				// カーソルをキャラクタに戻す
				if (GameSettings.Character[0] <= 3)
				{
					// Inverse of the slot mapping: characters 0–3 sit on slots 0–3 and characters
					// 4–7 on slots 5–8, so the cursors land on the characters that were chosen.
					Item0p = GameSettings.Character[0];
				}
				else if (GameSettings.Character[0] >= 4)
				{
					Item0p = GameSettings.Character[0] + 1;
				}
				if (GameSettings.Character[1] <= 3)
				{
					Item1p = GameSettings.Character[1];
				}
				else if (GameSettings.Character[1] >= 4)
				{
					Item1p = GameSettings.Character[1] + 1;
				}
				// Auto colours are dropped because the select page recomputes them from the
				// cursors. Desired requests survive the return.
				if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.Auto)
				{
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				}
				if (GameSettings.DifferentColor[1] == GameSettings.DifferentColorEnum.Auto)
				{
					GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
				}
				Item0pChange = 8;
				Item1pChange = 8;
				// Entries are cleared with their counters already at rest, so both sides must
				// confirm again but no entry animation plays.
				Entry0p = false;
				Entry0pChange = 16;
				Entry1p = false;
				Entry1pChange = 16;

				// ページ遷移
				if (Page == PageEnum.FreeTrackSelect)
				{
					// The two-controller page is chosen only when side 0 is player0 and side 1 is
					// player1, which is mode 0 of FreeOperatorSelect.
					if (Page == PageEnum.FreeTrackSelect && GameSettings.Operator[0] == GameSettings.OperatorEnum.player0 && GameSettings.Operator[1] == GameSettings.OperatorEnum.player1)
					{
						Page = PageEnum.FreeCharacterSelectTwo;
					}
					else if (Page == PageEnum.FreeTrackSelect)
					{
						Page = PageEnum.FreeCharacterSelect;
					}
					else if (Page == PageEnum.StoicTrackSelect)
					{
						Page = PageEnum.StoicTrackSelect;
					}
					PageChange = 0;
					PageChangeDirection = -1;
				}
				else if (Page == PageEnum.StoicTrackSelect)
				{
					Page = PageEnum.StoicCharacterSelect;
					PageChange = 0;
					PageChangeDirection = -1;
				}
			}
		}

		// フリー最終確認のコールバック
		if (Page == PageEnum.FreeFinal && PageChange == 16)
		{
			// FreeFinal has 3 items (start, side 0 level, side 1 level) when neither side is AI.
			// It has 5 when any side is AI, adding AI skill and AI behaviour.
			int lastItem = 0;
			if (GameSettings.Operator[0] != GameSettings.OperatorEnum.ai && GameSettings.Operator[1] != GameSettings.OperatorEnum.ai)
			{
				lastItem = 2;
			}
			else
			{
				lastItem = 4;
			}

			if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = lastItem;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p < lastItem)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == lastItem)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				// Setting the status to Free makes the next Start after the battle take the
				// free-mode route in BeforeSave.
				GameSettings.ApplicationStatus = GameSettings.ApplicationStatusEnum.Free;
				Page = PageEnum.LoadSceneBattle;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				// Level change steps through LevelChangeEnum in declaration order and wraps from
				// static2 back to auto. OptionChange pulses for one frame.
				if (GameSettings.LevelChange[0] != GameSettings.LevelChangeEnum.static2)
				{
					GameSettings.LevelChange[0]++;
				}
				else
				{
					GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.auto;
				}
				OptionChange = true;
			}
			else if (InputA[0] && Item0p == 2)
			{
				if (GameSettings.LevelChange[1] != GameSettings.LevelChangeEnum.static2)
				{
					GameSettings.LevelChange[1]++;
				}
				else
				{
					GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.auto;
				}
				OptionChange = true;
			}
			else if (InputA[0] && Item0p == 3)
			{
				// AiSkill counts down and wraps: 8, 7, …, 2, then back to 8.
				if (GameSettings.AiSkill != 2)
				{
					GameSettings.AiSkill--;
				}
				else
				{
					GameSettings.AiSkill = 8;
				}
				OptionChange = true;
			}
			else if (InputA[0] && Item0p == 4)
			{
				// AI behaviour steps forward and wraps from Only4 back to Random.
				if (GameSettings.AiBehaviour != GameSettings.AiBehaviourEnum.Only4)
				{
					GameSettings.AiBehaviour++;
				}
				else
				{
					GameSettings.AiBehaviour = GameSettings.AiBehaviourEnum.Random;
				}
				OptionChange = true;
			}
			else if (InputB[0] && Item0p >= 0)
			{
				// Rebuilds the track cursor from the stored choice, inverting the track page's
				// mapping as Length converted to int times 8 plus Track. For example, Track 3 with
				// a length worth 1 gives 11.
				Item0p = (int)GameSettings.Length * 8 + GameSettings.Track;
				Item0pChange = 8;
				Page = PageEnum.FreeTrackSelect;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.LeagueFileSelect && PageChange == 16)
		{
			// Item 0 continues the held run at LeagueMain and item 1 asks to delete it. B is not
			// handled, so the page is left only through one of the two items.
			if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LeagueMain;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LeagueDeleteConfirm;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}

		if (Page == PageEnum.LeagueDeleteConfirm && PageChange == 16)
		{
			if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LeagueFileSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				// Deleting the run clears LeagueHold and saves. SaveAfterLeagueDelete then makes
				// AfterSave continue to starting a new run.
				GameSettings.LeagueHold = false;
				GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
				SaveAfterLeagueDelete = true;
				Page = PageEnum.SaveTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}

		if (Page == PageEnum.LeagueDifficultySelect && PageChange == 16)
		{
			if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				// The difficulty is stored before character choice because LeagueMain and the save
				// both index by it. Side 0's colour request is cleared for the new choice.
				GameSettings.LeagueDifficulty = GameSettings.LeagueDifficultyEnum.Normal;
				GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				Item0p = 4;
				Item0pChange = 8;
				Entry0p = false;
				Entry0pChange = 8;
				Page = PageEnum.LeagueCharacterSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				GameSettings.LeagueDifficulty = GameSettings.LeagueDifficultyEnum.Hard;
				GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				Item0p = 4;
				Item0pChange = 8;
				Entry0p = false;
				Entry0pChange = 8;
				Page = PageEnum.LeagueCharacterSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputB[0])
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.LeagueMain && PageChange == 16)
		{
			// Cursor movement and A are separate if chains here. A cursor move and A in the same
			// frame are both handled, with A acting on the new cursor.
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			
			if (InputA[0] && Item0p == 0)
			{
				// Stages 0–6 are the seven opponents, and opponent and track skip the player's own
				// character: stage s uses s when s < LeagueCharacter, otherwise s + 1. With
				// LeagueCharacter 3, stages 0–2 give 0–2 and stages 3–6 give 4–7.
				if (GameSettings.LeagueStage <= 6)
				{
					GameSettings.Operator[0] = GameSettings.OperatorEnum.player0;
					GameSettings.Operator[1] = GameSettings.OperatorEnum.ai;
					GameSettings.Character[0] = GameSettings.LeagueCharacter;
					// Side 0's colour follows the stored league choice, with Auto standing for the
					// request. Side 1 is plain here.
					if (GameSettings.LeagueDifferentColor)
					{
						GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.Auto;
					}
					else
					{
						GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
					}
					GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
					if (GameSettings.LeagueStage < GameSettings.LeagueCharacter)
					{
						GameSettings.Character[1] = GameSettings.LeagueStage;
						GameSettings.Track = GameSettings.LeagueStage;
					}
					else
					{
						GameSettings.Character[1] = GameSettings.LeagueStage + 1;
						GameSettings.Track = GameSettings.LeagueStage + 1;
					}
					// Length comes from casting the difficulty, and AiSkill from the
					// LeagueAiSkillStage table by difficulty and stage. IsLeagueWon and
					// StoicCurrentScore are reset before each battle.
					GameSettings.Length = (GameSettings.LengthEnum)GameSettings.LeagueDifficulty;
					GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.auto;
					GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.auto;
					GameSettings.AiSkill = GameSettings.LeagueAiSkillStage[(int)GameSettings.LeagueDifficulty, GameSettings.LeagueStage];
					GameSettings.ApplicationStatus = GameSettings.ApplicationStatusEnum.League;
					GameSettings.IsLeagueWon = false;
					GameSettings.StoicCurrentScore = 0;
				}
				else if (GameSettings.LeagueStage == 7)
				{
					// Stage 7 is a mirror match against the player's own character on track 9 at
					// half length. AiSkill is 5 on Normal and 2 on Hard, and DifferentColor is not
					// set in this branch.
					GameSettings.Operator[0] = GameSettings.OperatorEnum.player0;
					GameSettings.Operator[1] = GameSettings.OperatorEnum.ai;
					GameSettings.Character[0] = GameSettings.LeagueCharacter;
					GameSettings.Character[1] = GameSettings.LeagueCharacter;
					GameSettings.Track = 9;
					GameSettings.Length = GameSettings.LengthEnum.half;
					GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.auto;
					GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.auto;
					GameSettings.ApplicationStatus = GameSettings.ApplicationStatusEnum.League;
					GameSettings.IsLeagueWon = false;
					GameSettings.StoicCurrentScore = 0;
					if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal)
					{
						GameSettings.AiSkill = 5;
					}
					else if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard)
					{
						GameSettings.AiSkill = 2;
					}
				}
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LoadSceneBattle;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.SessionOperatorSelect && PageChange == 16)
		{
			// Only cursor movement and B are handled here; A does nothing on this page.
			if (InputDown[0] && Item0p < 2)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 2)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 2;
				Item0pChange = 0;
			}
			else if (InputB[0])
			{
				Item0p = 3;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.TutorialOperatorSelect && PageChange == 16)
		{
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				// Tutorial battles use fixed settings: characters 0 and 1 on track 8 at half
				// length with static0 levels. The two items differ only in whether side 1 is a
				// second human or AI.
				GameSettings.Operator[0] = GameSettings.OperatorEnum.player0;
				GameSettings.Operator[1] = GameSettings.OperatorEnum.player1;
				GameSettings.Character[0] = 0;
				GameSettings.Character[1] = 1;
				GameSettings.Track = 8;
				GameSettings.Length = GameSettings.LengthEnum.half;
				GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.static0;
				GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.static0;
				GameSettings.AiSkill = 8;
				GameSettings.ApplicationStatus = GameSettings.ApplicationStatusEnum.Tutorial;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LoadSceneBattle;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				GameSettings.Operator[0] = GameSettings.OperatorEnum.player0;
				GameSettings.Operator[1] = GameSettings.OperatorEnum.ai;
				GameSettings.Character[0] = 0;
				GameSettings.Character[1] = 1;
				GameSettings.Track = 8;
				GameSettings.Length = GameSettings.LengthEnum.half;
				GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.static0;
				GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.static0;
				GameSettings.AiSkill = 8;
				GameSettings.ApplicationStatus = GameSettings.ApplicationStatusEnum.Tutorial;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LoadSceneBattle;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputB[0])
			{
				// B returns to DataBoxIndex with its cursor on the tutorial item.
				Item0p = 2;
				Item0pChange = 8;
				Page = PageEnum.DataBoxIndex;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.DataBoxIndex && PageChange == 16)
		{
			// The items are: 0 jukebox, 1 character gallery, 2 tutorial, and 3, which has no
			// action.
			if (InputDown[0] && Item0p < 3)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 3)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 3;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.JukeBox;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				GameSettings.DifferentColor[1] = GameSettings.DifferentColorEnum.None;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.CharaGallery;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 2)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.TutorialOperatorSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 3)
			{
			}
			else if (InputB[0])
			{
				Item0p = 2;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.JukeBox && PageChange == 16)
		{
			// The jukebox cursor wraps over 8 entries, 0–7.
			if (InputRight[0] && Item0p < 7)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputRight[0] && Item0p == 7)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p == 0)
			{
				Item0p = 7;
				Item0pChange = 0;
			}
			else if (InputB[0])
			{
				Item0p = 3;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.CharaGallery && PageChange == 16)
		{
			// The gallery cursor wraps over 48 entries, 0–47. Leaving the gallery clears side 0's
			// colour request.
			if (InputRight[0] && Item0p < 47)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputRight[0] && Item0p == 47)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p == 0)
			{
				Item0p = 47;
				Item0pChange = 0;
			}
			else if (InputB[0])
			{
				GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				Item0p = 2;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = -1;
			}
			else if (InputPause[0])
			{
				// Pause toggles side 0 only between None and Desired; an Auto value is left
				// unchanged.
				if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.None)
				{
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.Desired;
				}
				else if (GameSettings.DifferentColor[0] == GameSettings.DifferentColorEnum.Desired)
				{
					GameSettings.DifferentColor[0] = GameSettings.DifferentColorEnum.None;
				}
				ColorChange0p = true;
			}
		}

		if (Page == PageEnum.StageGallery && PageChange == 16)
		{
			// The stage gallery cursor wraps over 8 entries, and B returns to DataBoxIndex item 2.
			if (InputRight[0] && Item0p < 7)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputRight[0] && Item0p == 7)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p == 0)
			{
				Item0p = 7;
				Item0pChange = 0;
			}
			else if (InputB[0])
			{
				Item0p = 2;
				Item0pChange = 8;
				Page = PageEnum.DataBoxIndex;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.KeyConfigIndex && PageChange == 16)
		{
			// The items are: 0 configure player 0, 1 configure player 1, 2 view. B returns to
			// preferences with the cursor on the key config item.
			if (InputDown[0] && Item0p < 2)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 2)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 2;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.KeyConfig1;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.KeyConfig2;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 2)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.KeyConfigView;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputB[0])
			{
				Page = PageEnum.PreferenceIndex;
				PageChange = 0;
				PageChangeDirection = -1;
				Item0p = 2;
				Item0pChange = 8;
			}
		}

		if (Page == PageEnum.KeyConfig1 && PageChange == 16)
		{
			// KeyConfig runs every frame while the page is at rest and takes at most one new
			// binding per frame.
			KeyConfig();
		}

		if (Page == PageEnum.KeyConfig2 && PageChange == 16)
		{
			KeyConfig();
		}

		// Finishing player 0's keys on first boot continues to the tutorial prompt; otherwise it
		// returns to the key config menu. A is read through the mapping just written.
		if (Page == PageEnum.KeyConfigFinish1 && PageChange == 16 && InputA[0])
		{
			if (GameSettings.IsFirstBoot)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.TutorialConfirm;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.KeyConfigIndex;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		// Player 1's finish page is confirmed with player 1's own newly bound A.
		if (Page == PageEnum.KeyConfigFinish2 && PageChange == 16 && InputA[1])
		{
			Item0p = 1;
			Item0pChange = 8;
			Page = PageEnum.KeyConfigIndex;
			PageChange = 0;
			PageChangeDirection = -1;
		}

		if (Page == PageEnum.KeyConfigView && PageChange == 16 && InputA[0])
		{
			Item0p = 2;
			Item0pChange = 8;
			Page = PageEnum.KeyConfigIndex;
			PageChange = 0;
			PageChangeDirection = -1;
		}

		if (Page == PageEnum.PreferenceIndex && PageChange == 16)
		{
			if (InputDown[0] && Item0p < 2)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 2)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 2;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				// Window size steps up to x1080 and wraps to x360, and window type steps up to
				// FullScreen and wraps to Window. Nothing is applied yet; PreferenceApply does
				// that later.
				if (GameSettings.WindowSize != GameSettings.WindowSizeEnum.x1080)
				{
					GameSettings.WindowSize++;
				}
				else
				{
					GameSettings.WindowSize = GameSettings.WindowSizeEnum.x360;
				}
				OptionChange = true;
			}
			else if (InputA[0] && Item0p == 1)
			{
				if (GameSettings.WindowType != GameSettings.WindowTypeEnum.FullScreen)
				{
					GameSettings.WindowType++;
				}
				else
				{
					GameSettings.WindowType = GameSettings.WindowTypeEnum.Window;
				}
				OptionChange = true;
			}
			else if (InputA[0] && Item0p == 2)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.KeyConfigIndex;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputB[0])
			{
				// Leaving preferences goes through the save route, and SaveAfterPreference makes
				// AfterSave continue to PreferenceApply. WebGL skips the save and calls AfterSave
				// directly.
				SaveAfterPreference = true;
				if (Application.platform == RuntimePlatform.WebGLPlayer)
				{
					AfterSave();
				}
				else
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.SaveTry;
					PageChange = 0;
					PageChangeDirection = -1;
				}
			}
		}

		if (Page == PageEnum.PreferenceApply && PageChange == 16)
		{
			// AfterFrame steps 0 → 1 → 2 to spread the work over frames: one idle frame, one frame
			// for Screen.SetResolution, then the exit.
			if (AfterFrame == 0)
			{
				AfterFrame = 1;
			}
			else if (AfterFrame == 1)
			{
				// Any window type other than Window counts as full screen. Sizes map to 16:9
				// resolutions, so x900 gives 1600×900; an unlisted size leaves the resolution
				// unchanged.
				bool fullscreen = false;
				if (GameSettings.WindowType == GameSettings.WindowTypeEnum.Window)
				{
					fullscreen = false;
				}
				else
				{
					fullscreen = true;
				}
				if (GameSettings.WindowSize == GameSettings.WindowSizeEnum.x360)
				{
					Screen.SetResolution(640, 360, fullscreen);
				}
				else if (GameSettings.WindowSize == GameSettings.WindowSizeEnum.x540)
				{
					Screen.SetResolution(960, 540, fullscreen);
				}
				else if (GameSettings.WindowSize == GameSettings.WindowSizeEnum.x720)
				{
					Screen.SetResolution(1280, 720, fullscreen);
				}
				else if (GameSettings.WindowSize == GameSettings.WindowSizeEnum.x900)
				{
					Screen.SetResolution(1600, 900, fullscreen);
				}
				else if (GameSettings.WindowSize == GameSettings.WindowSizeEnum.x1080)
				{
					Screen.SetResolution(1920, 1080, fullscreen);
				}
				AfterFrame = 2;
			}
			else if (AfterFrame == 2)
			{
				// After a preference edit, the flag is cleared and the cursor returns to Index
				// item 5. Otherwise this apply step came from loading a save, and the title
				// follows.
				if (SaveAfterPreference)
				{
					SaveAfterPreference = false;
					Item0p = 5;
					Item0pChange = 8;
					Page = PageEnum.Index;
					PageChange = 0;
					PageChangeDirection = -1;
				}
				else
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.Title;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				AfterFrame = 0;
			}
		}

		if (Page == PageEnum.PreferenceReset && PageChange == 16)
		{
			// Waits one frame, then forces 1280×720 windowed, which matches the x720 and Window
			// defaults ResetSave sets, before first-boot key configuration.
			if (AfterFrame == 1)
			{
				Screen.SetResolution(1280, 720, false);
				AfterFrame = 0;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.KeyConfig1;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else
			{
				AfterFrame = 1;
			}
		}

		if (Page == PageEnum.ReplayConfirm && PageChange == 16)
		{
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				// Declining the replay clears EnableReplay, so the second AfterSave call takes the
				// next route instead of returning here.
				GameSettings.EnableReplay = false;
				GameSettings.IsReplay = false;
				AfterSave();
			}
			else if (InputA[0] && Item0p == 1)
			{
				// IsReplay makes BeforeSave treat the returning league battle like a loss, saving
				// without advancing LeagueStage.
				GameSettings.IsReplay = true;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LoadSceneBattle;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}

		if (Page == PageEnum.PurchaseConfirm && PageChange == 16)
		{
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.PurchaseTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.FreeFinal;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}

		if (Page == PageEnum.PurchaseTry && PageChange == 16)
		{
			if (AfterFrame == 1)
			{
				// PurchaseInfoFinished is set before the browser opens, so AfterSave stops
				// offering the purchase page in free mode.
				GameSettings.PurchaseInfoFinished = true;
				Application.OpenURL("http://phrasefight.example/pf/");
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.FreeFinal;
				PageChange = 0;
				PageChangeDirection = 1;
				AfterFrame = 0;
			}
			else if (AfterFrame == 0)
			{
				AfterFrame = 1;
			}
		}

		// リーグ達成の投稿確認
		if (Page == PageEnum.TweetConfirm && PageChange == 16)
		{
			// Item 0 goes on to posting and item 1 skips it; both paths end at Index.
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.TweetTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}

		// Both tables are indexed by LeagueCharacter, so each needs eight entries in character-id
		// order.
		string[] characterNames = new string[8]
		{
			"Rabis", "Eri", "Honoka", "Akira&Manu", "Zero", "Lisa", "Doctor", "65535"
		};
		string[] clearMessages = new string[8]
		{
			"やった！また遊びましょう！",
			"私のこと、すこし分かってくれたかな……。",
			"結構なお点前で。",
			"最高の波動、完璧な勝利！",
			"これで今度の課題はバッチリだー！",
			"またのご利用をお待ちしております。",
			"貴重なデータが取れたよ。感謝する。",
			"Build successfully."
		};

		if (Page == PageEnum.TweetTry && PageChange == 16)
		{
			// AfterFrame 0 only arms this step, so the browser opens on the page's second frame at
			// rest.
			if (AfterFrame == 1)
			{
				if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal)
				{
					if (!GameSettings.EnableLeagueHard)
					{
						Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(
							"リーグファイトを" + characterNames[GameSettings.LeagueCharacter] + "でクリアしました！\nスコア "
							+ BattleManager.Score2ScoreView(GameSettings.LeagueCurrentScore)
							+ GameSettings.LeagueRank(GameSettings.LeagueCharacter, (int)GameSettings.LeagueDifficulty, GameSettings.LeagueCurrentScore)
							+ "！\n「" + clearMessages[GameSettings.LeagueCharacter] + "」\n#PHRASEFIGHT http://phrasefight.example/pf/ "));
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.Index;
						PageChange = 0;
						PageChangeDirection = 1;
					}
					else if (GameSettings.EnableLeagueHard)
					{
						Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(
							"ベーシックリーグを" + characterNames[GameSettings.LeagueCharacter] + "でクリアしました！\nスコア "
							+ BattleManager.Score2ScoreView(GameSettings.LeagueCurrentScore)
							+ GameSettings.LeagueRank(GameSettings.LeagueCharacter, (int)GameSettings.LeagueDifficulty, GameSettings.LeagueCurrentScore)
							+ "！\n「" + clearMessages[GameSettings.LeagueCharacter] + "」\n#PHRASEFIGHT http://phrasefight.example/pf/ "));
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.Index;
						PageChange = 0;
						PageChangeDirection = 1;
					}
				}
				else if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard)
				{
					Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(
						"スペシャルリーグを" + characterNames[GameSettings.LeagueCharacter] + "でクリアしました！\nスコア "
						+ BattleManager.Score2ScoreView(GameSettings.LeagueCurrentScore)
						+ GameSettings.LeagueRank(GameSettings.LeagueCharacter, (int)GameSettings.LeagueDifficulty, GameSettings.LeagueCurrentScore)
						+ "！\n「" + clearMessages[GameSettings.LeagueCharacter] + "」\n#PHRASEFIGHT http://phrasefight.example/pf/ "));
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.Index;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				AfterFrame = 0;
			}
			else if (AfterFrame == 0)
			{
				AfterFrame = 1;
			}
		}

		if (Page == PageEnum.TutorialConfirm && PageChange == 16)
		{
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				// Yes starts the tutorial against AI with the same fixed settings as the DataBox
				// tutorial's second item.
				GameSettings.Operator[0] = GameSettings.OperatorEnum.player0;
				GameSettings.Operator[1] = GameSettings.OperatorEnum.ai;
				GameSettings.Character[0] = 0;
				GameSettings.Character[1] = 1;
				GameSettings.Track = 8;
				GameSettings.Length = GameSettings.LengthEnum.half;
				GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.static0;
				GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.static0;
				GameSettings.AiSkill = 8;
				GameSettings.ApplicationStatus = GameSettings.ApplicationStatusEnum.Tutorial;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LoadSceneBattle;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				// No goes through a save, after which AfterSave clears IsFirstBoot and shows the
				// title. WebGL skips the save and goes straight to the title.
				if (Application.platform != RuntimePlatform.WebGLPlayer)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.SaveTry;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (Application.platform == RuntimePlatform.WebGLPlayer)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.Title;
					PageChange = 0;
					PageChangeDirection = 1;
				}
			}
		}

		// Both tutorial end pages continue to a save on A.
		if (Page == PageEnum.TutorialDenied && PageChange == 16 && InputA[0] && Item0p >= 0)
		{
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.SaveTry;
			PageChange = 0;
			PageChangeDirection = 1;
		}

		if (Page == PageEnum.TutorialFinished && PageChange == 16 && InputA[0] && Item0p >= 0)
		{
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.SaveTry;
			PageChange = 0;
			PageChangeDirection = 1;
		}

		// データ読込処理
		if (Page == PageEnum.LoadTry && PageChange == 16)
		{
			// Loading waits one frame after the page settles. Non-macOS players read save.pf
			// relative to the working directory. macOS players use PlayerPrefs, and the PfVersion
			// key decides whether a save exists there.
			if (AfterFrame == 1)
			{
				if (Application.platform != RuntimePlatform.OSXPlayer)
				{
					if (File.Exists("save.pf"))
					{
						try
						{
							// The outer catch covers opening the file and the inner one covers
							// parsing it. Either failure goes to LoadFailed, and the inner catch
							// closes the reader first.
							StreamReader streamReader = new StreamReader("save.pf", Encoding.GetEncoding("UTF-8"));
							try
							{
								GenerateLoadText(streamReader.ReadToEnd());
								streamReader.Close();
								// Hard league unlocks right after loading if any character has
								// cleared Normal, because EnableLeagueHard is not part of the save
								// text.
								for (int j = 0; j < 8; j++)
								{
									if (GameSettings.LeagueCleared[0, j])
									{
										GameSettings.EnableLeagueHard = true;
									}
								}
								Item0p = 0;
								Item0pChange = 8;
								Page = PageEnum.LoadSucceed;
								PageChange = 0;
								PageChangeDirection = 1;
							}
							catch
							{
								streamReader.Close();
								Item0p = 0;
								Item0pChange = 8;
								Page = PageEnum.LoadFailed;
								PageChange = 0;
								PageChangeDirection = 1;
							}
						}
						catch
						{
							Item0p = 0;
							Item0pChange = 8;
							Page = PageEnum.LoadFailed;
							PageChange = 0;
							PageChangeDirection = 1;
						}
					}
					else
					{
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.LoadNoFile;
						PageChange = 0;
						PageChangeDirection = 1;
					}
				}
				else if (PlayerPrefs.HasKey("PfVersion"))
				{
					try
					{
						LoadMacPlayer();
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.LoadSucceed;
						PageChange = 0;
						PageChangeDirection = 1;
					}
					catch (Exception ex)
					{
						Debug.Log(ex);
						// NewestException keeps the text of the latest load or save failure.
						NewestException = ex.ToString();
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.LoadFailed;
						PageChange = 0;
						PageChangeDirection = 1;
					}
				}
				else
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.LoadNoFile;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				AfterFrame = 0;
			}
			else
			{
				AfterFrame = 1;
			}
		}

		// A successful load goes through PreferenceApply so the stored window settings take
		// effect. Unless SaveAfterPreference is set, that page then opens the title.
		if (Page == PageEnum.LoadSucceed && PageChange == 16 && InputA[0])
		{
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.PreferenceApply;
			PageChange = 0;
			PageChangeDirection = 1;
		}

		// With no save, any key starts first-boot setup: progress and key bindings are reset, and
		// IsFirstBoot steers the pages that follow. PreferenceReset runs first only when the
		// screen is not already 1280 wide and windowed.
		if (Page == PageEnum.LoadNoFile && PageChange == 16 && InputAnyKey)
		{
			ResetSave();
			GameSettings.IsFirstBoot = true;
			if (Screen.width != 1280 || Screen.fullScreen)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.PreferenceReset;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.KeyConfig1;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}

		// データ保存処理
		if (Page == PageEnum.SaveTry && PageChange == 16)
		{
			if (AfterFrame == 1)
			{
				// Saving uses the same platform split as loading. Elsewhere, save.pf is
				// overwritten (append is false) with GenerateSaveText's output; macOS players
				// write PlayerPrefs keys.
				if (Application.platform != RuntimePlatform.OSXPlayer)
				{
					try
					{
						StreamWriter streamWriter = new StreamWriter("save.pf", false, Encoding.GetEncoding("UTF-8"));
						try
						{
							streamWriter.Write(GenerateSaveText());
							streamWriter.Close();
							Item0p = 0;
							Item0pChange = 8;
							Page = PageEnum.SaveSucceed;
							PageChange = 0;
							PageChangeDirection = 1;
						}
						catch (Exception ex)
						{
							Debug.Log(ex);
							NewestException = ex.ToString();
							streamWriter.Close();
							Item0p = 0;
							Item0pChange = 8;
							Page = PageEnum.SaveFailed;
							PageChange = 0;
							PageChangeDirection = 1;
						}
					}
					catch (Exception ex)
					{
						Debug.Log(ex);
						NewestException = ex.ToString();
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.SaveFailed;
						PageChange = 0;
						PageChangeDirection = 1;
					}
				}
				else
				{
					try
					{
						SaveMacPlayer();
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.SaveSucceed;
						PageChange = 0;
						PageChangeDirection = 1;
					}
					catch (Exception ex)
					{
						Debug.Log(ex);
						NewestException = ex.ToString();
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.SaveFailed;
						PageChange = 0;
						PageChangeDirection = 1;
					}
				}
				AfterFrame = 0;
			}
			else
			{
				AfterFrame = 1;
			}
		}

		if (Page == PageEnum.SaveSucceed && PageChange == 16 && InputA[0])
		{
			// A on the success page hands control to AfterSave, which picks the next page from the
			// flags set before the save.
			AfterSave();
		}

		if (Page == PageEnum.SaveFailed && PageChange == 16)
		{
			// Item 0 retries the save; item 1 continues through AfterSave without saving.
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.SaveTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				AfterSave();
			}
		}

		// ニュース受信
		if (Page == PageEnum.NewsReceiveConfirm && PageChange == 16)
		{
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.NewsTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				// Refusing from the title sets TitleNewsDenied, so the title stops asking.
				// Refusing from Index (GalleryNews) just returns to item 4.
				if (!GalleryNews)
				{
					GameSettings.TitleNewsDenied = true;
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.Index;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (GalleryNews)
				{
					Item0p = 4;
					Item0pChange = 8;
					Page = PageEnum.Index;
					PageChange = 0;
					PageChangeDirection = -1;
				}
			}
		}

		if (Page == PageEnum.NewsTry && PageChange == 16)
		{
			// AfterFrame 0 starts the request, and AfterFrame 1 polls it every frame. An error
			// goes to NewsFailed, completion stores the news, and B abandons the wait.
			if (AfterFrame == 1)
			{
				if (WWW.error != null)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.NewsFailed;
					PageChange = 0;
					PageChangeDirection = 1;
					AfterFrame = 0;
				}
				else if (WWW.isDone)
				{
					GameSettings.NewsReceived = true;
					// The first character of the response is dropped and the rest is split on a
					// "<change>" line between newlines, one NewsText entry per item. For example,
					// "X" + "a\n<change>\nb" yields "a" and "b".
					GameSettings.NewsText = WWW.text.Substring(1).Split(new string[] { "\n<change>\n" }, StringSplitOptions.None);
					if (!GalleryNews)
					{
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.NewsSucceed;
						PageChange = 0;
						PageChangeDirection = 1;
					}
					else if (GalleryNews)
					{
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.NewsLog;
						PageChange = 0;
						PageChangeDirection = 1;
					}
					AfterFrame = 0;
				}
				else if (InputB[0])
				{
					if (!GalleryNews)
					{
						Item0p = 0;
						Item0pChange = 8;
						Page = PageEnum.Index;
						PageChange = 0;
						PageChangeDirection = 1;
						AfterFrame = 0;
					}
					else if (GalleryNews)
					{
						Item0p = 4;
						Item0pChange = 8;
						Page = PageEnum.Index;
						PageChange = 0;
						PageChangeDirection = -1;
						AfterFrame = 0;
					}
				}
			}
			else
			{
				// A new request is created each time this page is entered or retried, and the WWW
				// field holds it between frames.
				WWW = new WWW("http://phrasefight.example/PfWWW.txt");
				AfterFrame = 1;
			}
		}

		if (Page == PageEnum.NewsSucceed && PageChange == 16 && InputA[0] && Item0p >= 0)
		{
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.Index;
			PageChange = 0;
			PageChangeDirection = 1;
		}

		if (Page == PageEnum.NewsFailed && PageChange == 16)
		{
			if (InputDown[0] && Item0p < 1)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputDown[0] && Item0p == 1)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputUp[0] && Item0p == 0)
			{
				Item0p = 1;
				Item0pChange = 0;
			}
			else if (InputA[0] && Item0p == 0)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.NewsTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (InputA[0] && Item0p == 1)
			{
				if (!GalleryNews)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.Index;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (GalleryNews)
				{
					Item0p = 4;
					Item0pChange = 8;
					Page = PageEnum.Index;
					PageChange = 0;
					PageChangeDirection = -1;
				}
			}
		}

		if (Page == PageEnum.NewsLog && PageChange == 16)
		{
			// The log wraps over all NewsText entries; with one entry, Right and Left keep the
			// cursor at 0.
			int lastNews = GameSettings.NewsText.Length - 1;
			if (InputRight[0] && Item0p < lastNews)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (InputRight[0] && Item0p == lastNews)
			{
				Item0p = 0;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p > 0)
			{
				Item0p--;
				Item0pChange = 0;
			}
			else if (InputLeft[0] && Item0p == 0)
			{
				Item0p = lastNews;
				Item0pChange = 0;
			}
			else if (InputB[0])
			{
				Item0p = 4;
				Item0pChange = 8;
				Page = PageEnum.Index;
				PageChange = 0;
				PageChangeDirection = -1;
			}
		}

		if (Page == PageEnum.LoadSceneBattle && PageChange == 16)
		{
			// The battle scene is loaded one frame after the page settles.
			if (AfterFrame == 1)
			{
				SceneManager.LoadScene("Battle_0");
				AfterFrame = 0;
			}
			else
			{
				AfterFrame = 1;
			}
		}

		// Accepted only when the cursor animation is at rest as well as the page.
		if (Page == PageEnum.PfKnowledge && PageChange == 16 && InputA[0] && Item0p == 0 && Item0pChange == 8)
		{
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.LeagueMain;
			PageChange = 0;
			PageChangeDirection = 1;
		}

		if (Page == PageEnum.Achievement && PageChange == 16 && InputA[0] && Item0p == 0)
		{
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.TweetConfirm;
			PageChange = 0;
			PageChangeDirection = 1;
		}

		// 画面遷移の処理
		if (PageChange == 0 && !PageChangeZero)
		{
			// A counter at 0 is held for two frames: the first call only sets PageChangeZero, and
			// the next clears it and starts counting. Setting PageChange to 0 in frame N gives 1
			// after frame N+1 and 16 after frame N+16, so the new page takes input from frame
			// N+17.
			PageChangeZero = true;
		}
		else if (PageChange == 0 && PageChangeZero)
		{
			PageChangeZero = false;
			PageChange++;
		}
		else if (PageChange != 16)
		{
			PageChange++;
		}

		if (Item0pChange == 0 && !Item0pChangeZero)
		{
			// The item counters use the same two-frame hold at 0 but rest at 8; the entry counters
			// below rest at 16.
			Item0pChangeZero = true;
		}
		else if (Item0pChange == 0 && Item0pChangeZero)
		{
			Item0pChangeZero = false;
			Item0pChange++;
		}
		else if (Item0pChange != 8)
		{
			Item0pChange++;
		}

		if (Item1pChange == 0 && !Item1pChangeZero)
		{
			Item1pChangeZero = true;
		}
		else if (Item1pChange == 0 && Item1pChangeZero)
		{
			Item1pChangeZero = false;
			Item1pChange++;
		}
		else if (Item1pChange != 8)
		{
			Item1pChange++;
		}

		if (Entry0pChange == 0 && !Entry0pChangeZero)
		{
			Entry0pChangeZero = true;
		}
		else if (Entry0pChange == 0 && Entry0pChangeZero)
		{
			Entry0pChangeZero = false;
			Entry0pChange++;
		}
		else if (Entry0pChange != 16)
		{
			Entry0pChange++;
		}

		if (Entry1pChange == 0 && !Entry1pChangeZero)
		{
			Entry1pChangeZero = true;
		}
		else if (Entry1pChange == 0 && Entry1pChangeZero)
		{
			Entry1pChangeZero = false;
			Entry1pChange++;
		}
		else if (Entry1pChange != 16)
		{
			Entry1pChange++;
		}
	}

	/// <summary>
	/// Captures one binding per frame into slot Item0p for the player chosen by the page:
	/// KeyConfig1 is player 0 and KeyConfig2 is player 1. Joystick axes are checked before keys. A
	/// code already bound to an earlier slot of this player, or to any slot of the other player, is
	/// refused.
	/// </summary>
	private void KeyConfig()
	{
		int player = 0;
		int otherPlayer = 0;
		if (Page == PageEnum.KeyConfig1)
		{
			player = 0;
			otherPlayer = 1;
		}
		if (Page == PageEnum.KeyConfig2)
		{
			player = 1;
			otherPlayer = 0;
		}

		int? pressed = null;
		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				if (!pressed.HasValue)
				{
					if (AxisDown[i, j] == -1f)
					{
						// Encodes the first axis event found in stick-then-axis order. Stick i =
						// 1, axis j = 3, negative gives 1000 + 200 + 40 = 1240, which CheckInput
						// decodes back to AxisDown[1, 3] == -1.
						pressed = 1000 + (i + 1) * 100 + (j + 1) * 10;
					}
					else if (AxisDown[i, j] == 1f)
					{
						pressed = 1000 + (i + 1) * 100 + (j + 1) * 10 + 1;
					}
				}
			}
		}

		if (!pressed.HasValue)
		{
			// The keyboard uses the same 0–509 scan and exclusions as InputAnyKey, stopping at the
			// first key down.
			for (int k = 0; k < 510 && !pressed.HasValue; k++)
			{
				if (k >= 323 && k <= 329) continue;
				if (k >= 330 && k <= 349) continue;

				if (Input.GetKeyDown((KeyCode)k))
				{
					pressed = k;
				}
			}
		}

		// 使用済みキー判定
		for (int l = 0; l < Item0p; l++)
		{
			// Only slots before Item0p are checked for this player, because later slots still hold
			// old bindings that are about to be overwritten. A clash leaves pressed null, and the
			// press is ignored.
			if (GameSettings.KeyConfig[player, l] == pressed && pressed.HasValue)
			{
				pressed = null;
			}
		}
		for (int m = 0; m < 9; m++)
		{
			if (GameSettings.KeyConfig[otherPlayer, m] == pressed && pressed.HasValue)
			{
				pressed = null;
			}
		}

		if (pressed.HasValue)
		{
			// Each accepted binding moves on to the next slot; after slot 8, the finish page for
			// that player follows.
			GameSettings.KeyConfig[player, Item0p] = pressed.Value;
			if (Item0p < 8)
			{
				Item0p++;
				Item0pChange = 0;
			}
			else if (Item0p == 8)
			{
				Item0p = 0;
				Item0pChange = 8;
				if (player == 0)
				{
					Page = PageEnum.KeyConfigFinish1;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (player == 1)
				{
					Page = PageEnum.KeyConfigFinish2;
					PageChange = 0;
					PageChangeDirection = 1;
				}
			}
		}
	}

	/// <summary>
	/// Chooses the opening page from ApplicationStatus. None means the game has just started, so
	/// the save is loaded. Free, League and Tutorial results are normally saved before moving on,
	/// and Demo returns to the title. The method also resets side 1's cursor and both entries, so
	/// select pages start clean.
	/// </summary>
	private void BeforeSave()
	{
		if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.None)
		{
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.LoadTry;
			PageChange = 0;
			PageChangeDirection = 1;
		}
		else if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Free)
		{
			if (Application.platform == RuntimePlatform.WebGLPlayer)
			{
				AfterSave();
			}
			else
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.SaveTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}
		else if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.League)
		{
			// A lost league battle or a replay saves without moving on. A battle won below stage 7
			// advances LeagueStage first, so the save records the next opponent.
			if ((GameSettings.LeagueStage <= 6 && !GameSettings.IsLeagueWon) || GameSettings.IsReplay)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.SaveTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (GameSettings.LeagueStage <= 6 && GameSettings.IsLeagueWon)
			{
				GameSettings.LeagueStage++;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.SaveTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (GameSettings.LeagueStage == 7)
			{
				// After stage 7, these flags record what was achieved, for AfterSave to route on.
				// The gallery unlock fires only when the character has cleared neither difficulty
				// before. The best score per difficulty and character lives in
				// StoicScore[difficulty * 8 + character], so difficulty 1 and character 2 use
				// index 10.
				if (!GameSettings.EnableLeagueHard)
				{
					TimingLeagueHardUnlock = true;
				}
				if (!GameSettings.LeagueCleared[0, GameSettings.LeagueCharacter] && !GameSettings.LeagueCleared[1, GameSettings.LeagueCharacter])
				{
					TimingCharaGalleryUnlock = true;
				}
				if (GameSettings.StoicScore[(int)GameSettings.LeagueDifficulty * 8 + GameSettings.LeagueCharacter] < GameSettings.LeagueCurrentScore)
				{
					GameSettings.StoicScore[(int)GameSettings.LeagueDifficulty * 8 + GameSettings.LeagueCharacter] = GameSettings.LeagueCurrentScore;
					TimingNewRecord = true;
				}
				TimingLeagueClear = true;
				// The clear is marked after the gallery test, which makes that test mean first
				// clear. Ending LeagueHold closes the run.
				GameSettings.LeagueCleared[(int)GameSettings.LeagueDifficulty, GameSettings.LeagueCharacter] = true;
				GameSettings.LeagueHold = false;
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.SaveTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}
		else if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Tutorial)
		{
			if (Application.platform != RuntimePlatform.WebGLPlayer)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.SaveTry;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (Application.platform == RuntimePlatform.WebGLPlayer)
			{
				AfterSave();
			}
		}
		else if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Demo)
		{
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.Title;
			PageChange = 0;
			PageChangeDirection = 1;
		}
		Item1p = 0;
		Item1pChange = 8;
		Entry0p = false;
		Entry0pChange = 16;
		Entry1p = false;
		Entry1pChange = 16;
	}

	/// <summary>
	/// Decides where to go once a save succeeds, is declined or is skipped. Branches are checked in
	/// priority order: first boot, pending preference apply, league delete, new league run, then
	/// ApplicationStatus for free and league results. The league-delete and league-character flags
	/// are cleared when taken; SaveAfterPreference is cleared later by PreferenceApply.
	/// </summary>
	private void AfterSave()
	{
		if (GameSettings.IsFirstBoot)
		{
			GameSettings.IsFirstBoot = false;
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.Title;
			PageChange = 0;
			PageChangeDirection = 1;
		}
		else if (SaveAfterPreference)
		{
			Item0p = 7;
			Item0pChange = 8;
			Page = PageEnum.PreferenceApply;
			PageChange = 0;
			PageChangeDirection = 1;
		}
		else if (SaveAfterLeagueDelete)
		{
			SaveAfterLeagueDelete = false;
			if (!GameSettings.EnableLeagueHard)
			{
				Item0p = 4;
				Item0pChange = 8;
				Entry0p = false;
				Entry0pChange = 8;
				Page = PageEnum.LeagueCharacterSelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (GameSettings.EnableLeagueHard)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.LeagueDifficultySelect;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}
		else if (SaveAfterLeagueCharacter)
		{
			SaveAfterLeagueCharacter = false;
			Item0p = 0;
			Item0pChange = 8;
			Page = PageEnum.LeagueMain;
			PageChange = 0;
			PageChangeDirection = 1;
		}
		else if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.Free)
		{
			// Free mode offers the replay first. On Trial builds it then shows the purchase prompt
			// until that has been shown once; otherwise it returns to FreeFinal with the same
			// settings.
			if (GameSettings.EnableReplay)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.ReplayConfirm;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else if (GameSettings.BuildType == GameSettings.BuildTypeEnum.Trial && !GameSettings.PurchaseInfoFinished)
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.PurchaseConfirm;
				PageChange = 0;
				PageChangeDirection = 1;
			}
			else
			{
				Item0p = 0;
				Item0pChange = 8;
				Page = PageEnum.FreeFinal;
				PageChange = 0;
				PageChangeDirection = 1;
			}
		}
		else if (GameSettings.ApplicationStatus == GameSettings.ApplicationStatusEnum.League)
		{
			// A finished league shows Achievement when anything was unlocked or a record was set;
			// otherwise it goes straight to the post prompt.
			if (TimingLeagueClear)
			{
				if (TimingLeagueHardUnlock || TimingCharaGalleryUnlock || TimingNewRecord)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.Achievement;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.TweetConfirm;
					PageChange = 0;
					PageChangeDirection = 1;
				}
			}
			else
			{
				if (GameSettings.EnableReplay)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.ReplayConfirm;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (GameSettings.IsLeagueWon && GameSettings.LeagueStage == 7)
				{
					// Winning stage 6 leaves LeagueStage at 7 after BeforeSave, so the final
					// mirror match is set up and launched directly instead of returning to
					// LeagueMain.
					if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Normal)
					{
						GameSettings.AiSkill = 5;
					}
					else if (GameSettings.LeagueDifficulty == GameSettings.LeagueDifficultyEnum.Hard)
					{
						GameSettings.AiSkill = 2;
					}
					GameSettings.Operator[0] = GameSettings.OperatorEnum.player0;
					GameSettings.Operator[1] = GameSettings.OperatorEnum.ai;
					GameSettings.Character[0] = GameSettings.LeagueCharacter;
					GameSettings.Character[1] = GameSettings.LeagueCharacter;
					GameSettings.Track = 9;
					GameSettings.Length = GameSettings.LengthEnum.half;
					GameSettings.LevelChange[0] = GameSettings.LevelChangeEnum.auto;
					GameSettings.LevelChange[1] = GameSettings.LevelChangeEnum.auto;
					GameSettings.ApplicationStatus = GameSettings.ApplicationStatusEnum.League;
					GameSettings.IsLeagueWon = false;
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.LoadSceneBattle;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (GameSettings.IsLeagueWon && GameSettings.LeagueStage <= 6)
				{
					// Other wins show PfKnowledge, whose A leads to LeagueMain. A loss returns
					// straight to LeagueMain for a retry.
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.PfKnowledge;
					PageChange = 0;
					PageChangeDirection = 1;
				}
				else if (!GameSettings.IsLeagueWon)
				{
					Item0p = 0;
					Item0pChange = 8;
					Page = PageEnum.LeagueMain;
					PageChange = 0;
					PageChangeDirection = 1;
				}
			}
		}
	}

	/// <summary>
	/// Encrypts one value's UTF-8 bytes with the public key from GameSettings, using PKCS#1 v1.5
	/// padding (the false argument), and returns Base64. RSA encrypts a single block, so each value
	/// must fit within the key size less 11 bytes of padding.
	/// </summary>
	public string Encrypt(string str)
	{
		RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
		rsa.FromXmlString(GameSettings.CryptographyPublicKey);
		byte[] encrypted = rsa.Encrypt(Encoding.UTF8.GetBytes(str), false);
		return Convert.ToBase64String(encrypted);
	}

	/// <summary>
	/// Reverses Encrypt with the private key from GameSettings. Bad Base64, a wrong key or wrong
	/// padding throws, and the LoadTry handler turns that into LoadFailed.
	/// </summary>
	public string Decrypt(string str)
	{
		RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
		rsa.FromXmlString(GameSettings.CryptographyPrivateKey);
		byte[] bytes = rsa.Decrypt(Convert.FromBase64String(str), false);
		return Encoding.UTF8.GetString(bytes);
	}

	/// <summary>
	/// Writes the same fields as GenerateSaveText to PlayerPrefs under Pf-prefixed keys, without
	/// encryption. LoadMacPlayer must read the same key names.
	/// </summary>
	private void SaveMacPlayer()
	{
		PlayerPrefs.SetString("PfVersion", GameSettings.Version);
		PlayerPrefs.SetInt("PfLeagueStage", GameSettings.LeagueStage);
		PlayerPrefs.SetInt("PfLeagueCharacter", GameSettings.LeagueCharacter);
		PlayerPrefsX.SetBool("PfLeagueHold", GameSettings.LeagueHold);
		PlayerPrefsX.SetBool("PfLeagueDifferentColor", GameSettings.LeagueDifferentColor);
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 8; j++)
			{
				// The key is built by string concatenation after the multiplication, so i = 1, j =
				// 2 gives "PfLeagueCleared82" rather than a key ending in 10. The sixteen keys are
				// still distinct and match LoadMacPlayer.
				PlayerPrefsX.SetBool("PfLeagueCleared" + i * 8 + j, GameSettings.LeagueCleared[i, j]);
			}
		}
		PlayerPrefs.SetInt("PfLeagueDifficulty", (int)GameSettings.LeagueDifficulty);
		for (int k = 0; k < 16; k++)
		{
			PlayerPrefs.SetInt("PfStoicScore" + k, GameSettings.StoicScore[k]);
		}
		PlayerPrefs.SetFloat("PfPlayTime", GameSettings.Playtime);
		for (int l = 0; l < 2; l++)
		{
			for (int m = 0; m < 9; m++)
			{
				// The same pattern applies here: l = 1, m = 3 gives "PfKeyConfig93", and the
				// eighteen keys stay distinct.
				PlayerPrefs.SetInt("PfKeyConfig" + l * 9 + m, GameSettings.KeyConfig[l, m]);
			}
		}
		PlayerPrefs.SetInt("PfWindowSize", (int)GameSettings.WindowSize);
		PlayerPrefs.SetInt("PfWindowType", (int)GameSettings.WindowType);
		PlayerPrefs.SetInt("PfLeagueCurrentScore", GameSettings.LeagueCurrentScore);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reads SaveMacPlayer's keys back into GameSettings. A missing PlayerPrefs key returns its
	/// default instead of failing, so only the PfVersion check in LoadTry tells whether a save
	/// exists.
	/// </summary>
	private void LoadMacPlayer()
	{
		GameSettings.Version = PlayerPrefs.GetString("PfVersion");
		GameSettings.LeagueStage = PlayerPrefs.GetInt("PfLeagueStage");
		GameSettings.LeagueCharacter = PlayerPrefs.GetInt("PfLeagueCharacter");
		GameSettings.LeagueHold = PlayerPrefsX.GetBool("PfLeagueHold");
		GameSettings.LeagueDifferentColor = PlayerPrefsX.GetBool("PfLeagueDifferentColor");
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 8; j++)
			{
				GameSettings.LeagueCleared[i, j] = PlayerPrefsX.GetBool("PfLeagueCleared" + i * 8 + j);
			}
		}
		GameSettings.LeagueDifficulty = (GameSettings.LeagueDifficultyEnum)PlayerPrefs.GetInt("PfLeagueDifficulty");
		for (int k = 0; k < 16; k++)
		{
			GameSettings.StoicScore[k] = PlayerPrefs.GetInt("PfStoicScore" + k);
		}
		GameSettings.Playtime = PlayerPrefs.GetFloat("PfPlayTime");
		for (int l = 0; l < 2; l++)
		{
			for (int m = 0; m < 9; m++)
			{
				GameSettings.KeyConfig[l, m] = PlayerPrefs.GetInt("PfKeyConfig" + l * 9 + m);
			}
		}
		GameSettings.WindowSize = (GameSettings.WindowSizeEnum)PlayerPrefs.GetInt("PfWindowSize");
		GameSettings.WindowType = (GameSettings.WindowTypeEnum)PlayerPrefs.GetInt("PfWindowType");
		GameSettings.LeagueCurrentScore = PlayerPrefs.GetInt("PfLeagueCurrentScore");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Concatenates 60 Base64 fields with no separator, in a fixed order that GenerateLoadText
	/// reads by index. The order is: version (0); stage, character, hold and colour flag (1–4); 16
	/// cleared flags (5–20); difficulty (21); 16 scores (22–37); play time (38); 18 key codes
	/// (39–56); window size and type (57–58); current score (59).
	/// </summary>
	private string GenerateSaveText()
	{
		string text = string.Empty;
		text += Encrypt(GameSettings.Version);
		text += Encrypt(GameSettings.LeagueStage.ToString());
		text += Encrypt(GameSettings.LeagueCharacter.ToString());
		text += Encrypt(GameSettings.LeagueHold.ToString());
		text += Encrypt(GameSettings.LeagueDifferentColor.ToString());
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 8; j++)
			{
				text += Encrypt(GameSettings.LeagueCleared[i, j].ToString());
			}
		}
		// Enums are stored by name through ToString, and GenerateLoadText turns them back with
		// Enum.Parse by the same names.
		text += Encrypt(GameSettings.LeagueDifficulty.ToString());
		for (int k = 0; k < 16; k++)
		{
			text += Encrypt(GameSettings.StoicScore[k].ToString());
		}
		text += Encrypt(GameSettings.Playtime.ToString());
		for (int l = 0; l < 2; l++)
		{
			for (int m = 0; m < 9; m++)
			{
				text += Encrypt(GameSettings.KeyConfig[l, m].ToString());
			}
		}
		text += Encrypt(GameSettings.WindowSize.ToString());
		text += Encrypt(GameSettings.WindowType.ToString());
		return text + Encrypt(GameSettings.LeagueCurrentScore.ToString());
	}

	/// <summary>
	/// Relies on each field's Base64 text ending in exactly one '=' and containing no other, so
	/// splitting on '=' and re-appending one '=' restores each field. All 60 parts are decrypted
	/// before anything is assigned, so a decryption failure or a file with fewer than 60 parts
	/// throws with GameSettings untouched. A parse failure can leave earlier fields already set.
	/// </summary>
	private void GenerateLoadText(string Reading)
	{
		string[] values = Reading.Split('=');
		for (int i = 0; i < 60; i++)
		{
			values[i] = Decrypt(values[i] + "=");
		}
		GameSettings.LeagueStage = int.Parse(values[1]);
		GameSettings.LeagueCharacter = int.Parse(values[2]);
		GameSettings.LeagueHold = Convert.ToBoolean(values[3]);
		GameSettings.LeagueDifferentColor = Convert.ToBoolean(values[4]);
		for (int j = 0; j < 2; j++)
		{
			for (int k = 0; k < 8; k++)
			{
				GameSettings.LeagueCleared[j, k] = Convert.ToBoolean(values[5 + j * 8 + k]);
			}
		}
		GameSettings.LeagueDifficulty = (GameSettings.LeagueDifficultyEnum)Enum.Parse(typeof(GameSettings.LeagueDifficultyEnum), values[21]);
		for (int l = 0; l < 16; l++)
		{
			GameSettings.StoicScore[l] = int.Parse(values[22 + l]);
		}
		GameSettings.Playtime = float.Parse(values[38]);
		for (int m = 0; m < 2; m++)
		{
			for (int n = 0; n < 9; n++)
			{
				GameSettings.KeyConfig[m, n] = int.Parse(values[39 + m * 9 + n]);
			}
		}
		GameSettings.WindowSize = (GameSettings.WindowSizeEnum)Enum.Parse(typeof(GameSettings.WindowSizeEnum), values[57]);
		GameSettings.WindowType = (GameSettings.WindowTypeEnum)Enum.Parse(typeof(GameSettings.WindowTypeEnum), values[58]);
		GameSettings.LeagueCurrentScore = int.Parse(values[59]);
	}

	/// <summary>
	/// Puts every saved field back to its first-boot value. Zeroing KeyConfig leaves both players
	/// unbound, since code 0 never fires, so the key config pages that follow must fill them.
	/// </summary>
	private void ResetSave()
	{
		GameSettings.LeagueStage = 0;
		GameSettings.LeagueCharacter = 0;
		GameSettings.LeagueHold = false;
		GameSettings.LeagueDifferentColor = false;
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 8; j++)
			{
				GameSettings.LeagueCleared[i, j] = false;
			}
		}
		GameSettings.LeagueDifficulty = GameSettings.LeagueDifficultyEnum.Normal;
		for (int k = 0; k < 16; k++)
		{
			GameSettings.StoicScore[k] = 0;
		}
		for (int l = 0; l < 2; l++)
		{
			for (int m = 0; m < 9; m++)
			{
				GameSettings.KeyConfig[l, m] = 0;
			}
		}
		GameSettings.WindowSize = GameSettings.WindowSizeEnum.x720;
		GameSettings.WindowType = GameSettings.WindowTypeEnum.Window;
		GameSettings.LeagueCurrentScore = 0;
	}

	/// <summary>
	/// Holds one value per menu screen or multi-frame step; Menu dispatches on the value held in
	/// Page.
	/// </summary>
	public enum PageEnum
	{
		Title, Index, FreeOperatorSelect, FreeCharacterSelect, FreeCharacterSelectTwo, FreeTrackSelect, 
		FreeFinal, LeagueFileSelect, LeagueDifficultySelect, LeagueCharacterSelect, LeagueMain, 
		StoicCharacterSelect, StoicTrackSelect, SessionOperatorSelect, TutorialOperatorSelect, 
		DataBoxIndex, JukeBox, CharaGallery, StageGallery, KeyConfigIndex, KeyConfig1, KeyConfig2, 
		KeyConfigFinish1, KeyConfigFinish2, KeyConfigView, PreferenceIndex, PreferenceApply, 
		LoadTry, LoadSucceed, LoadFailed, LoadNoFile, SaveTry, SaveSucceed, SaveFailed, 
		NewsReceiveConfirm, NewsTry, NewsSucceed, NewsFailed, NewsLog, UpTry, UpSucceed, 
		UpFailed, DlTry, DlSucceed, DlFailed, LoadSceneBattle, TutorialConfirm, TutorialDenied, 
		TutorialFinished, TweetConfirm, TweetTry, Nop, PfKnowledge, LeagueDeleteConfirm, 
		PreferenceReset, Nop_, Achievement, PurchaseConfirm, PurchaseTry, ReplayConfirm
	}

	/// <summary>
	/// True when the news pages were entered from Index item 4 rather than from the title; it
	/// decides where the news pages exit to.
	/// </summary>
	public bool GalleryNews;
	/// <summary>
	/// The news request in flight, created on entering NewsTry and polled on later frames.
	/// </summary>
	public WWW WWW;
	public bool writenet;
	public bool InputAnyKey;
	public bool InputAnyKeyConfigured;
	public string TestFps;
	/// <summary>
	/// The frame-rate target, reapplied on every Update.
	/// </summary>
	public int fpsto = 60;
	/// <summary>
	/// Cursor of side 0, or the only cursor on single-list pages; its range depends on the page.
	/// </summary>
	public int Item0p;
	/// <summary>
	/// Cursor animation counter: it drops to 0 on a move and counts up to rest at 8. Page changes
	/// set it straight to 8.
	/// </summary>
	public int Item0pChange;
	public int Item1p;
	public int Item1pChange;
	/// <summary>
	/// Whether side 0 has confirmed a character; Entry0pChange counts from 0 to 16 after each
	/// change.
	/// </summary>
	public bool Entry0p;
	public int Entry0pChange;
	public bool Entry1p;
	public int Entry1pChange;
	public PageEnum Page;
	public string NewestException = string.Empty;
	/// <summary>
	/// Page transition counter from 0 to 16; page handlers act only at 16.
	/// </summary>
	public int PageChange;
	/// <summary>
	/// 1 for forward and -1 for backward transitions; this class only writes it.
	/// </summary>
	public int PageChangeDirection;
	public bool OptionChange;
	public bool ColorChange0p;
	public bool ColorChange1p;
	public bool[] InputUp = new bool[2];
	public bool[] InputDown = new bool[2];
	public bool[] InputLeft = new bool[2];
	public bool[] InputRight = new bool[2];
	public bool[] InputA = new bool[2];
	public bool[] InputB = new bool[2];
	public bool[] InputX = new bool[2];
	public bool[] InputY = new bool[2];
	public bool[] InputPause = new bool[2];
	public bool[] InputKeepPause = new bool[2];
	/// <summary>
	/// One lock per stick (8) and axis (4). A lock is set after an axis fires and cleared in pairs
	/// once the stick is recentred.
	/// </summary>
	public bool[,] AxisDownLock = new bool[8, 4];
	/// <summary>
	/// This frame's axis events: -1 or 1 when an axis fired, 0 otherwise.
	/// </summary>
	public float[,] AxisDown = new float[8, 4];
	/// <summary>
	/// These flags mark that a counter has already spent one frame at 0, as the counter steps at
	/// the end of Menu require.
	/// </summary>
	public bool PageChangeZero;
	public bool Item0pChangeZero;
	public bool Item1pChangeZero;
	public bool Entry0pChangeZero;
	public bool Entry1pChangeZero;
	/// <summary>
	/// Step counter for pages that work over several frames (0, 1 and sometimes 2). Each such page
	/// resets it to 0 when it moves on.
	/// </summary>
	public int AfterFrame;
	public bool SaveAfterKeyConfig;
	/// <summary>
	/// Set before a save to tell AfterSave which route to take afterward.
	/// </summary>
	public bool SaveAfterPreference;
	public bool SaveAfterLeagueDelete;
	public bool SaveAfterLeagueCharacter;
	/// <summary>
	/// Idle count on the title, rising by 4 per frame up to 7680.
	/// </summary>
	public int TitleTime;
	public int SlideTime;
	/// <summary>
	/// Set in BeforeSave when a league is cleared and read by AfterSave to choose between
	/// Achievement and the post prompt.
	/// </summary>
	public bool TimingLeagueHardUnlock;
	public bool TimingCharaGalleryUnlock;
	public bool TimingNewRecord;
	public bool TimingLeagueClear;
}
