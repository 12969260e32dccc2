/*
 * Keeps one public string array of asset paths per folder, each entry a slash-separated path with
 * no file extension and a trailing comment that gives its index. Each array is named after its
 * folder, with slashes replaced by underscores and an Array suffix added, so
 * Material/Pinball/Materials_Mobile/_Misc gives Material_Pinball_Materials_Mobile__MiscArray; the
 * double underscore comes from the folder's own leading underscore. Entries are ordered by their
 * characters, not by the numbers inside names, so an index has to be read from its comment. Adding
 * or removing a path shifts every later index of that array. Construction is private to the class
 * and ends with a call to Init.
 */
using UnityEngine;

public partial class ResourcesManager {
		#region "Raw_References"

		/// <summary>
		/// Lists only the paths directly under Audio. The Characters, Keno, Roulette and SFX
		/// subfolders have their own arrays below, and none of their paths appear here. With a
		/// single entry, 0 is the only valid index, and any other index throws
		/// IndexOutOfRangeException.
		/// </summary>
		public string[] AudioArray = {
				"Audio/Main Theme", // 0
		};

		/// <summary>
		/// Holds ten paths directly under Material, at indices 0 to 9; the WheelOfFortune and
		/// Pinball subfolders are listed in separate arrays. "GridFloor 1" sits at index 0, ahead
		/// of plain "GridFloor" at index 1, so the suffixed name comes first and code that wants
		/// plain GridFloor must use 1.
		/// </summary>
		public string[] MaterialArray = {
				"Material/GridFloor 1", // 0
				"Material/GridFloor", // 1
				"Material/HighlightMat", // 2
				"Material/InvisibleCollider", // 3
				"Material/New Material", // 4
				"Material/PreviewMat", // 5
				"Material/Render", // 6
				"Material/RoomItem", // 7
				"Material/SelectionTest", // 8
				"Material/Walls", // 9
		};

		/// <summary>
		/// Holds only Prefabs/Dice. Every other prefab path lives in a subfolder array, such as
		/// Prefabs_GamesArray or the character arrays, so index 0 is the only entry this field
		/// offers.
		/// </summary>
		public string[] PrefabsArray = {
				"Prefabs/Dice", // 0
		};

		/// <summary>
		/// Holds one path per language code: 25 entries sorted alphabetically by code, so "en" is
		/// at index 4 and "zh" at index 24. Every code has two letters except "tlh" at index 22,
		/// which has three. No formula turns a code into an index; the entry has to be searched for
		/// or read from its comment.
		/// </summary>
		public string[] ProfanityArray = {
				"Profanity/ar", // 0
				"Profanity/cs", // 1
				"Profanity/da", // 2
				"Profanity/de", // 3
				"Profanity/en", // 4
				"Profanity/eo", // 5
				"Profanity/es", // 6
				"Profanity/fa", // 7
				"Profanity/fi", // 8
				"Profanity/fr", // 9
				"Profanity/hi", // 10
				"Profanity/hu", // 11
				"Profanity/it", // 12
				"Profanity/ja", // 13
				"Profanity/ko", // 14
				"Profanity/nl", // 15
				"Profanity/no", // 16
				"Profanity/pl", // 17
				"Profanity/pt", // 18
				"Profanity/ru", // 19
				"Profanity/sv", // 20
				"Profanity/th", // 21
				"Profanity/tlh", // 22
				"Profanity/tr", // 23
				"Profanity/zh", // 24
		};

		/// <summary>
		/// Holds seven paths: the default at index 0, three female variants at 1 to 3 and three
		/// male variants at 4 to 6. For a variant number n from 1 to 3, the female path is at index
		/// n and the male path at n + 3, so Male_02 is at 2 + 3 = 5.
		/// </summary>
		public string[] Audio_CharactersArray = {
				"Audio/Characters/NPC_Selection_Default", // 0
				"Audio/Characters/NPC_Selection_Female_01", // 1
				"Audio/Characters/NPC_Selection_Female_02", // 2
				"Audio/Characters/NPC_Selection_Female_03", // 3
				"Audio/Characters/NPC_Selection_Male_01", // 4
				"Audio/Characters/NPC_Selection_Male_02", // 5
				"Audio/Characters/NPC_Selection_Male_03", // 6
		};

		/// <summary>
		/// Holds two Keno paths: the button press sound at 0 and the dealt-number sound at 1.
		/// </summary>
		public string[] Audio_KenoArray = {
				"Audio/Keno/Keno_Button Press", // 0
				"Audio/Keno/Keno_Number_Dealt", // 1
		};

		/// <summary>
		/// Holds 43 paths: two effect clips at 0 and 1, the spoken numbers at 2 to 39 and three
		/// spoken phrases at 40 to 42. The number clips are sorted as text, not by value. "Roulette
		/// 0" is at 2 and "Roulette 1" at 3, but "Roulette 10" to "Roulette 19" follow at 4 to 13.
		/// That puts "Roulette 2" at 14, "Roulette 3" at 25, "Roulette 4" to "Roulette 9" at 33 to
		/// 38 and "Roulette Double Zero" at 39. Mapping a winning number to its clip therefore
		/// needs a table or a name search, not number + 2.
		/// </summary>
		public string[] Audio_RouletteArray = {
				"Audio/Roulette/Casino_SFX_Roulette_PlaceChips", // 0
				"Audio/Roulette/Casino_SFX_Roulette_Spin", // 1
				"Audio/Roulette/Roulette 0", // 2
				"Audio/Roulette/Roulette 1", // 3
				"Audio/Roulette/Roulette 10", // 4
				"Audio/Roulette/Roulette 11", // 5
				"Audio/Roulette/Roulette 12", // 6
				"Audio/Roulette/Roulette 13", // 7
				"Audio/Roulette/Roulette 14", // 8
				"Audio/Roulette/Roulette 15", // 9
				"Audio/Roulette/Roulette 16", // 10
				"Audio/Roulette/Roulette 17", // 11
				"Audio/Roulette/Roulette 18", // 12
				"Audio/Roulette/Roulette 19", // 13
				"Audio/Roulette/Roulette 2", // 14
				"Audio/Roulette/Roulette 20", // 15
				"Audio/Roulette/Roulette 21", // 16
				"Audio/Roulette/Roulette 22", // 17
				"Audio/Roulette/Roulette 23", // 18
				"Audio/Roulette/Roulette 24", // 19
				"Audio/Roulette/Roulette 25", // 20
				"Audio/Roulette/Roulette 26", // 21
				"Audio/Roulette/Roulette 27", // 22
				"Audio/Roulette/Roulette 28", // 23
				"Audio/Roulette/Roulette 29", // 24
				"Audio/Roulette/Roulette 3", // 25
				"Audio/Roulette/Roulette 30", // 26
				"Audio/Roulette/Roulette 31", // 27
				"Audio/Roulette/Roulette 32", // 28
				"Audio/Roulette/Roulette 33", // 29
				"Audio/Roulette/Roulette 34", // 30
				"Audio/Roulette/Roulette 35", // 31
				"Audio/Roulette/Roulette 36", // 32
				"Audio/Roulette/Roulette 4", // 33
				"Audio/Roulette/Roulette 5", // 34
				"Audio/Roulette/Roulette 6", // 35
				"Audio/Roulette/Roulette 7", // 36
				"Audio/Roulette/Roulette 8", // 37
				"Audio/Roulette/Roulette 9", // 38
				"Audio/Roulette/Roulette Double Zero", // 39
				"Audio/Roulette/Roulette Good luck", // 40
				"Audio/Roulette/Roulette No more bets", // 41
				"Audio/Roulette/Roulette Place bets", // 42
		};

		/// <summary>
		/// Holds ten paths directly under Audio/SFX, at indices 0 to 9: the ambience track at 0,
		/// the click at 1 and the subtle error sound at 9. Indices 0, 4 and 5 have loop in their
		/// names. The array stores only paths, so any looping behaviour has to be set wherever the
		/// clip is played.
		/// </summary>
		public string[] Audio_SFXArray = {
				"Audio/SFX/AMBIENCES_Medieval_Village_loop_stereo", // 0
				"Audio/SFX/Casino_SFX_Click", // 1
				"Audio/SFX/Casino_SFX_GetMoney", // 2
				"Audio/SFX/Casino_SFX_PlaceItem", // 3
				"Audio/SFX/Casino_SFX_Slot_SpinLoop", // 4
				"Audio/SFX/MACHINE_Cartoon_Clicking_loop_mono", // 5
				"Audio/SFX/MUSIC_EFFECT_Orchestral_Brass_Negative_01_stereo", // 6
				"Audio/SFX/MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo", // 7
				"Audio/SFX/New_Message", // 8
				"Audio/SFX/UI_Error_Subtle_Deep_stereo", // 9
		};

		/// <summary>
		/// Holds seven wheel materials, with Wheel n at index n - 1, so Wheel4 is at 3. The rule
		/// holds only because the names are single digits. A two-digit wheel added in the text
		/// order used elsewhere in this file would land right after Wheel1 and break the rule.
		/// </summary>
		public string[] Material_WheelOfFortuneArray = {
				"Material/WheelOfFortune/Wheel1", // 0
				"Material/WheelOfFortune/Wheel2", // 1
				"Material/WheelOfFortune/Wheel3", // 2
				"Material/WheelOfFortune/Wheel4", // 3
				"Material/WheelOfFortune/Wheel5", // 4
				"Material/WheelOfFortune/Wheel6", // 5
				"Material/WheelOfFortune/Wheel7", // 6
		};

		/// <summary>
		/// Holds ten desktop pinball materials. The numbers in the names skip values (01, 02, 03,
		/// 06, 08, 09, 10, 12, 16), so a number does not give its index: Material_06 is at 3,
		/// Material_12 at 7 and Material_16_Edge_Transparent at 8. The ball material comes last, at
		/// 9.
		/// </summary>
		public string[] Material_Pinball_Materials_DesktopArray = {
				"Material/Pinball/Materials_Desktop/Material_01", // 0
				"Material/Pinball/Materials_Desktop/Material_02", // 1
				"Material/Pinball/Materials_Desktop/Material_03", // 2
				"Material/Pinball/Materials_Desktop/Material_06", // 3
				"Material/Pinball/Materials_Desktop/Material_08", // 4
				"Material/Pinball/Materials_Desktop/Material_09", // 5
				"Material/Pinball/Materials_Desktop/Material_10", // 6
				"Material/Pinball/Materials_Desktop/Material_12", // 7
				"Material/Pinball/Materials_Desktop/Material_16_Edge_Transparent", // 8
				"Material/Pinball/Materials_Desktop/Pinball_Ball", // 9
		};

		/// <summary>
		/// Holds 21 mobile pinball materials directly under Materials_Mobile, at indices 0 to 20;
		/// the _Misc folder and its _Lcd subfolder have their own arrays. Some names also occur in
		/// the desktop array, but at other indices: Material_01 is at 0 there and at 6 here, so an
		/// index must not be shared between the two arrays. The apostrophe in "LED's" at 3 is part
		/// of the path string.
		/// </summary>
		public string[] Material_Pinball_Materials_MobileArray = {
				"Material/Pinball/Materials_Mobile/Background", // 0
				"Material/Pinball/Materials_Mobile/Blue", // 1
				"Material/Pinball/Materials_Mobile/Dod_Playfield_Mat_11", // 2
				"Material/Pinball/Materials_Mobile/LED's", // 3
				"Material/Pinball/Materials_Mobile/Led_01", // 4
				"Material/Pinball/Materials_Mobile/Led_Volume", // 5
				"Material/Pinball/Materials_Mobile/Material_01", // 6
				"Material/Pinball/Materials_Mobile/Material_02", // 7
				"Material/Pinball/Materials_Mobile/Material_03", // 8
				"Material/Pinball/Materials_Mobile/Material_04", // 9
				"Material/Pinball/Materials_Mobile/Material_05", // 10
				"Material/Pinball/Materials_Mobile/Material_09", // 11
				"Material/Pinball/Materials_Mobile/Material_10", // 12
				"Material/Pinball/Materials_Mobile/Pinball_Ball_Mobile", // 13
				"Material/Pinball/Materials_Mobile/Pinball_Cabinet", // 14
				"Material/Pinball/Materials_Mobile/Pinball_CabinetLCD", // 15
				"Material/Pinball/Materials_Mobile/Pinball_Playfield", // 16
				"Material/Pinball/Materials_Mobile/Playfield_Mat_11", // 17
				"Material/Pinball/Materials_Mobile/Sticker_01", // 18
				"Material/Pinball/Materials_Mobile/Sticker_02", // 19
				"Material/Pinball/Materials_Mobile/Sticker_03", // 20
		};

		/// <summary>
		/// Holds five paths from the _Misc subfolder, at 0 to 4, including MaterialCollider at 3.
		/// The array name has a double underscore because the folder name itself starts with an
		/// underscore. The _Lcd folder inside _Misc is listed in the next array, not here.
		/// </summary>
		public string[] Material_Pinball_Materials_Mobile__MiscArray = {
				"Material/Pinball/Materials_Mobile/_Misc/Glass", // 0
				"Material/Pinball/Materials_Mobile/_Misc/HDR_Light", // 1
				"Material/Pinball/Materials_Mobile/_Misc/LauncherButton_Coin", // 2
				"Material/Pinball/Materials_Mobile/_Misc/MaterialCollider", // 3
				"Material/Pinball/Materials_Mobile/_Misc/Pinball_trail", // 4
		};

		/// <summary>
		/// Holds two paths from _Misc/_Lcd: the LCD screen render texture material at 0 and Yellow
		/// at 1. Both folders start with an underscore, which gives the two double underscores in
		/// the array name.
		/// </summary>
		public string[] Material_Pinball_Materials_Mobile__Misc__LcdArray = {
				"Material/Pinball/Materials_Mobile/_Misc/_Lcd/Pinball_RenderTexture_LCD_Screen", // 0
				"Material/Pinball/Materials_Mobile/_Misc/_Lcd/Yellow", // 1
		};

		/// <summary>
		/// Holds 103 desktop model paths, at 0 to 102. Entries 0 to 41 match the mobile array name
		/// for name and index for index. At 42 the two differ (Edge_Turn_180_03 here,
		/// Edge_Turn_90_03 there), and Exit_Turn_02_Sticker at 44 exists only here, so later shared
		/// names sit one place higher in this array. Flipper is at 49 here and 48 in the mobile
		/// array; Wall_Plinth is at 102 here and 101 there. The ramps also differ:
		/// RampN_Connect_Pipe is at 82 to 84 and RampN_C_30Deg at 85 to 87.
		/// </summary>
		public string[] Models_Pinball_Models_DesktopArray = {
				"Models/Pinball/Models_Desktop/Auto_Bouton_Plunger_Base", // 0
				"Models/Pinball/Models_Desktop/Auto_Bouton_Plunger_Bouton", // 1
				"Models/Pinball/Models_Desktop/BackBox_Bar", // 2
				"Models/Pinball/Models_Desktop/Backbox_Base", // 3
				"Models/Pinball/Models_Desktop/BackBox_Box", // 4
				"Models/Pinball/Models_Desktop/BackBox_Screen", // 5
				"Models/Pinball/Models_Desktop/Ball_Catch_Hole", // 6
				"Models/Pinball/Models_Desktop/Blocker_A", // 7
				"Models/Pinball/Models_Desktop/Blocker_A_Ring", // 8
				"Models/Pinball/Models_Desktop/Blocker_C", // 9
				"Models/Pinball/Models_Desktop/Blocker_C_Ring", // 10
				"Models/Pinball/Models_Desktop/Blocker_Edge", // 11
				"Models/Pinball/Models_Desktop/Blocker_Edge_Ring", // 12
				"Models/Pinball/Models_Desktop/Board_Form_17", // 13
				"Models/Pinball/Models_Desktop/Board_Form_17_Sticker", // 14
				"Models/Pinball/Models_Desktop/Board_Turn_90_02", // 15
				"Models/Pinball/Models_Desktop/Board_Turn_90_02_Sticker", // 16
				"Models/Pinball/Models_Desktop/Bumper_A", // 17
				"Models/Pinball/Models_Desktop/Bumper_A_Light", // 18
				"Models/Pinball/Models_Desktop/Bumper_A_Middle", // 19
				"Models/Pinball/Models_Desktop/Bumper_Base_A", // 20
				"Models/Pinball/Models_Desktop/Cabinet_Box", // 21
				"Models/Pinball/Models_Desktop/Cabinet_Box_Front", // 22
				"Models/Pinball/Models_Desktop/Cabinet_Box_Left", // 23
				"Models/Pinball/Models_Desktop/Cabinet_Box_Right", // 24
				"Models/Pinball/Models_Desktop/Cabinet_Box_Under", // 25
				"Models/Pinball/Models_Desktop/Cabinet_Leg", // 26
				"Models/Pinball/Models_Desktop/Cabinet_Leg_Base_A", // 27
				"Models/Pinball/Models_Desktop/Cabinet_Leg_Base_B", // 28
				"Models/Pinball/Models_Desktop/Cabinet_Under", // 29
				"Models/Pinball/Models_Desktop/Coin_Box", // 30
				"Models/Pinball/Models_Desktop/Coin_Metal", // 31
				"Models/Pinball/Models_Desktop/Coin_Plastic", // 32
				"Models/Pinball/Models_Desktop/Drop_Target", // 33
				"Models/Pinball/Models_Desktop/Drop_Target_Hole", // 34
				"Models/Pinball/Models_Desktop/Drop_Target_Sticker_01", // 35
				"Models/Pinball/Models_Desktop/Edge_Metal_Front", // 36
				"Models/Pinball/Models_Desktop/Edge_Metal_Left_Right", // 37
				"Models/Pinball/Models_Desktop/Edge_Straight_01", // 38
				"Models/Pinball/Models_Desktop/Edge_Straight_03", // 39
				"Models/Pinball/Models_Desktop/Edge_Straight_04", // 40
				"Models/Pinball/Models_Desktop/Edge_Turn", // 41
				"Models/Pinball/Models_Desktop/Edge_Turn_180_03", // 42
				"Models/Pinball/Models_Desktop/Exit_Turn_02", // 43
				"Models/Pinball/Models_Desktop/Exit_Turn_02_Sticker", // 44
				"Models/Pinball/Models_Desktop/Exit_Turn_Metal_02", // 45
				"Models/Pinball/Models_Desktop/Fence_01_A", // 46
				"Models/Pinball/Models_Desktop/Fence_01_C", // 47
				"Models/Pinball/Models_Desktop/Fence_03", // 48
				"Models/Pinball/Models_Desktop/Flipper", // 49
				"Models/Pinball/Models_Desktop/Flipper_Button", // 50
				"Models/Pinball/Models_Desktop/Flipper_Button_Base", // 51
				"Models/Pinball/Models_Desktop/Flipper_Collider", // 52
				"Models/Pinball/Models_Desktop/Flipper_Sticker_01", // 53
				"Models/Pinball/Models_Desktop/Flipper_Sticker_02", // 54
				"Models/Pinball/Models_Desktop/Floor", // 55
				"Models/Pinball/Models_Desktop/Inlane_A", // 56
				"Models/Pinball/Models_Desktop/Inlane_A_Sticker", // 57
				"Models/Pinball/Models_Desktop/Inlane_Turn", // 58
				"Models/Pinball/Models_Desktop/Inlane_Turn_Sticker", // 59
				"Models/Pinball/Models_Desktop/Inlane_Vert_Short", // 60
				"Models/Pinball/Models_Desktop/Inlane_Vert_Shor_Sticker", // 61
				"Models/Pinball/Models_Desktop/Launcher_A", // 62
				"Models/Pinball/Models_Desktop/Launcher_Exit", // 63
				"Models/Pinball/Models_Desktop/Manual_Board", // 64
				"Models/Pinball/Models_Desktop/Pillar", // 65
				"Models/Pinball/Models_Desktop/Pipe_Collider_Exit", // 66
				"Models/Pinball/Models_Desktop/Pipe_Collider_Straight", // 67
				"Models/Pinball/Models_Desktop/Pipe_Collider_Turn_45_A", // 68
				"Models/Pinball/Models_Desktop/Pipe_Exit", // 69
				"Models/Pinball/Models_Desktop/Pipe_Metal_B", // 70
				"Models/Pinball/Models_Desktop/Pipe_Ring_180", // 71
				"Models/Pinball/Models_Desktop/Pipe_Ring_360", // 72
				"Models/Pinball/Models_Desktop/Pipe_Turn_45_A_Ext", // 73
				"Models/Pinball/Models_Desktop/Pipe_Turn_45_A_Int", // 74
				"Models/Pinball/Models_Desktop/Plane_Led_01", // 75
				"Models/Pinball/Models_Desktop/Plane_Led_41", // 76
				"Models/Pinball/Models_Desktop/Plunger_Cover", // 77
				"Models/Pinball/Models_Desktop/Plunger_Start_Blocker", // 78
				"Models/Pinball/Models_Desktop/RampN_A", // 79
				"Models/Pinball/Models_Desktop/RampN_A_Left", // 80
				"Models/Pinball/Models_Desktop/RampN_A_Right", // 81
				"Models/Pinball/Models_Desktop/RampN_Connect_Pipe", // 82
				"Models/Pinball/Models_Desktop/RampN_Connect_Pipe_Left", // 83
				"Models/Pinball/Models_Desktop/RampN_Connect_Pipe_Right", // 84
				"Models/Pinball/Models_Desktop/RampN_C_30Deg", // 85
				"Models/Pinball/Models_Desktop/RampN_C_30Deg_Left", // 86
				"Models/Pinball/Models_Desktop/RampN_C_30Deg_Right", // 87
				"Models/Pinball/Models_Desktop/Ramp_Metal_Board", // 88
				"Models/Pinball/Models_Desktop/Screw_A", // 89
				"Models/Pinball/Models_Desktop/Screw_A_Base", // 90
				"Models/Pinball/Models_Desktop/Screw_B", // 91
				"Models/Pinball/Models_Desktop/Screw_Base", // 92
				"Models/Pinball/Models_Desktop/Screw_Base_B", // 93
				"Models/Pinball/Models_Desktop/Slingshot", // 94
				"Models/Pinball/Models_Desktop/Slingshot_Eject_Ball", // 95
				"Models/Pinball/Models_Desktop/Slingshot_Sticker_02", // 96
				"Models/Pinball/Models_Desktop/Slingshot_Sticker_03", // 97
				"Models/Pinball/Models_Desktop/Small_Led_Bulb", // 98
				"Models/Pinball/Models_Desktop/Small_Led_Hole", // 99
				"Models/Pinball/Models_Desktop/Table", // 100
				"Models/Pinball/Models_Desktop/Wall", // 101
				"Models/Pinball/Models_Desktop/Wall_Plinth", // 102
		};

		/// <summary>
		/// Holds 102 mobile model paths, at 0 to 101. Up to 43 an index names the same model as in
		/// the desktop array. From 44 to 80, a shared name sits one place lower here. The connect
		/// pipes sit two places higher here (84 to 86 against 82 to 84), because RampN_B_30Deg
		/// occupies 81 to 83. From Ramp_Metal_Board at 87 onward, shared names are again one place
		/// lower, ending with Wall_Plinth at 101 against 102.
		/// </summary>
		public string[] Models_Pinball_Models_MobileArray = {
				"Models/Pinball/Models_Mobile/Auto_Bouton_Plunger_Base", // 0
				"Models/Pinball/Models_Mobile/Auto_Bouton_Plunger_Bouton", // 1
				"Models/Pinball/Models_Mobile/BackBox_Bar", // 2
				"Models/Pinball/Models_Mobile/Backbox_Base", // 3
				"Models/Pinball/Models_Mobile/BackBox_Box", // 4
				"Models/Pinball/Models_Mobile/BackBox_Screen", // 5
				"Models/Pinball/Models_Mobile/Ball_Catch_Hole", // 6
				"Models/Pinball/Models_Mobile/Blocker_A", // 7
				"Models/Pinball/Models_Mobile/Blocker_A_Ring", // 8
				"Models/Pinball/Models_Mobile/Blocker_C", // 9
				"Models/Pinball/Models_Mobile/Blocker_C_Ring", // 10
				"Models/Pinball/Models_Mobile/Blocker_Edge", // 11
				"Models/Pinball/Models_Mobile/Blocker_Edge_Ring", // 12
				"Models/Pinball/Models_Mobile/Board_Form_17", // 13
				"Models/Pinball/Models_Mobile/Board_Form_17_Sticker", // 14
				"Models/Pinball/Models_Mobile/Board_Turn_90_02", // 15
				"Models/Pinball/Models_Mobile/Board_Turn_90_02_Sticker", // 16
				"Models/Pinball/Models_Mobile/Bumper_A", // 17
				"Models/Pinball/Models_Mobile/Bumper_A_Light", // 18
				"Models/Pinball/Models_Mobile/Bumper_A_Middle", // 19
				"Models/Pinball/Models_Mobile/Bumper_Base_A", // 20
				"Models/Pinball/Models_Mobile/Cabinet_Box", // 21
				"Models/Pinball/Models_Mobile/Cabinet_Box_Front", // 22
				"Models/Pinball/Models_Mobile/Cabinet_Box_Left", // 23
				"Models/Pinball/Models_Mobile/Cabinet_Box_Right", // 24
				"Models/Pinball/Models_Mobile/Cabinet_Box_Under", // 25
				"Models/Pinball/Models_Mobile/Cabinet_Leg", // 26
				"Models/Pinball/Models_Mobile/Cabinet_Leg_Base_A", // 27
				"Models/Pinball/Models_Mobile/Cabinet_Leg_Base_B", // 28
				"Models/Pinball/Models_Mobile/Cabinet_Under", // 29
				"Models/Pinball/Models_Mobile/Coin_Box", // 30
				"Models/Pinball/Models_Mobile/Coin_Metal", // 31
				"Models/Pinball/Models_Mobile/Coin_Plastic", // 32
				"Models/Pinball/Models_Mobile/Drop_Target", // 33
				"Models/Pinball/Models_Mobile/Drop_Target_Hole", // 34
				"Models/Pinball/Models_Mobile/Drop_Target_Sticker_01", // 35
				"Models/Pinball/Models_Mobile/Edge_Metal_Front", // 36
				"Models/Pinball/Models_Mobile/Edge_Metal_Left_Right", // 37
				"Models/Pinball/Models_Mobile/Edge_Straight_01", // 38
				"Models/Pinball/Models_Mobile/Edge_Straight_03", // 39
				"Models/Pinball/Models_Mobile/Edge_Straight_04", // 40
				"Models/Pinball/Models_Mobile/Edge_Turn", // 41
				"Models/Pinball/Models_Mobile/Edge_Turn_90_03", // 42
				"Models/Pinball/Models_Mobile/Exit_Turn_02", // 43
				"Models/Pinball/Models_Mobile/Exit_Turn_Metal_02", // 44
				"Models/Pinball/Models_Mobile/Fence_01_A", // 45
				"Models/Pinball/Models_Mobile/Fence_01_C", // 46
				"Models/Pinball/Models_Mobile/Fence_03", // 47
				"Models/Pinball/Models_Mobile/Flipper", // 48
				"Models/Pinball/Models_Mobile/Flipper_Button", // 49
				"Models/Pinball/Models_Mobile/Flipper_Button_Base", // 50
				"Models/Pinball/Models_Mobile/Flipper_Collider", // 51
				"Models/Pinball/Models_Mobile/Flipper_Sticker_01", // 52
				"Models/Pinball/Models_Mobile/Flipper_Sticker_02", // 53
				"Models/Pinball/Models_Mobile/Floor", // 54
				"Models/Pinball/Models_Mobile/Inlane_A", // 55
				"Models/Pinball/Models_Mobile/Inlane_A_Sticker", // 56
				"Models/Pinball/Models_Mobile/Inlane_Turn", // 57
				"Models/Pinball/Models_Mobile/Inlane_Turn_Sticker", // 58
				"Models/Pinball/Models_Mobile/Inlane_Vert_Short", // 59
				"Models/Pinball/Models_Mobile/Inlane_Vert_Shor_Sticker", // 60
				"Models/Pinball/Models_Mobile/Launcher_A", // 61
				"Models/Pinball/Models_Mobile/Launcher_Exit", // 62
				"Models/Pinball/Models_Mobile/Manual_Board", // 63
				"Models/Pinball/Models_Mobile/Pillar", // 64
				"Models/Pinball/Models_Mobile/Pipe_Collider_Exit", // 65
				"Models/Pinball/Models_Mobile/Pipe_Collider_Straight", // 66
				"Models/Pinball/Models_Mobile/Pipe_Collider_Turn_45_A", // 67
				"Models/Pinball/Models_Mobile/Pipe_Exit", // 68
				"Models/Pinball/Models_Mobile/Pipe_Metal_B", // 69
				"Models/Pinball/Models_Mobile/Pipe_Ring_180", // 70
				"Models/Pinball/Models_Mobile/Pipe_Ring_360", // 71
				"Models/Pinball/Models_Mobile/Pipe_Turn_45_A_Ext", // 72
				"Models/Pinball/Models_Mobile/Pipe_Turn_45_A_Int", // 73
				"Models/Pinball/Models_Mobile/Plane_Led_01", // 74
				"Models/Pinball/Models_Mobile/Plane_Led_41", // 75
				"Models/Pinball/Models_Mobile/Plunger_Cover", // 76
				"Models/Pinball/Models_Mobile/Plunger_Start_Blocker", // 77
				"Models/Pinball/Models_Mobile/RampN_A", // 78
				"Models/Pinball/Models_Mobile/RampN_A_Left", // 79
				"Models/Pinball/Models_Mobile/RampN_A_Right", // 80
				"Models/Pinball/Models_Mobile/RampN_B_30Deg", // 81
				"Models/Pinball/Models_Mobile/RampN_B_30Deg_Left", // 82
				"Models/Pinball/Models_Mobile/RampN_B_30Deg_Right", // 83
				"Models/Pinball/Models_Mobile/RampN_Connect_Pipe", // 84
				"Models/Pinball/Models_Mobile/RampN_Connect_Pipe_Left", // 85
				"Models/Pinball/Models_Mobile/RampN_Connect_Pipe_Right", // 86
				"Models/Pinball/Models_Mobile/Ramp_Metal_Board", // 87
				"Models/Pinball/Models_Mobile/Screw_A", // 88
				"Models/Pinball/Models_Mobile/Screw_A_Base", // 89
				"Models/Pinball/Models_Mobile/Screw_B", // 90
				"Models/Pinball/Models_Mobile/Screw_Base", // 91
				"Models/Pinball/Models_Mobile/Screw_Base_B", // 92
				"Models/Pinball/Models_Mobile/Slingshot", // 93
				"Models/Pinball/Models_Mobile/Slingshot_Eject_Ball", // 94
				"Models/Pinball/Models_Mobile/Slingshot_Sticker_02", // 95
				"Models/Pinball/Models_Mobile/Slingshot_Sticker_03", // 96
				"Models/Pinball/Models_Mobile/Small_Led_Bulb", // 97
				"Models/Pinball/Models_Mobile/Small_Led_Hole", // 98
				"Models/Pinball/Models_Mobile/Table", // 99
				"Models/Pinball/Models_Mobile/Wall", // 100
				"Models/Pinball/Models_Mobile/Wall_Plinth", // 101
		};

		/// <summary>
		/// Holds 97 mobile material paths, at 0 to 96, stored under
		/// Models/Pinball/Models_Mobile/Materials. That folder is separate from Material/Pinball,
		/// where Led_01, Led_Volume, MaterialCollider and Material_01 also occur, so the same file
		/// name can belong to two different paths. Inside this array the numeric parts compare as
		/// text. Material_01 is at 10, Material_0105 at 11 and Material_011 at 14, and
		/// Material_06_Refonte at 64 falls between Material_068 at 63 and Material_070 at 65.
		/// </summary>
		public string[] Models_Pinball_Models_Mobile_MaterialsArray = {
				"Models/Pinball/Models_Mobile/Materials/Auto1", // 0
				"Models/Pinball/Models_Mobile/Materials/Auto2", // 1
				"Models/Pinball/Models_Mobile/Materials/Color_04", // 2
				"Models/Pinball/Models_Mobile/Materials/Led_01", // 3
				"Models/Pinball/Models_Mobile/Materials/Led_041", // 4
				"Models/Pinball/Models_Mobile/Materials/Led_Volume", // 5
				"Models/Pinball/Models_Mobile/Materials/Led_Volume5", // 6
				"Models/Pinball/Models_Mobile/Materials/MaterialCollider", // 7
				"Models/Pinball/Models_Mobile/Materials/MaterialCollider2", // 8
				"Models/Pinball/Models_Mobile/Materials/MaterialCollider3", // 9
				"Models/Pinball/Models_Mobile/Materials/Material_01", // 10
				"Models/Pinball/Models_Mobile/Materials/Material_0105", // 11
				"Models/Pinball/Models_Mobile/Materials/Material_0106", // 12
				"Models/Pinball/Models_Mobile/Materials/Material_0107", // 13
				"Models/Pinball/Models_Mobile/Materials/Material_011", // 14
				"Models/Pinball/Models_Mobile/Materials/Material_0110", // 15
				"Models/Pinball/Models_Mobile/Materials/Material_0114", // 16
				"Models/Pinball/Models_Mobile/Materials/Material_0134", // 17
				"Models/Pinball/Models_Mobile/Materials/Material_0135", // 18
				"Models/Pinball/Models_Mobile/Materials/Material_0138", // 19
				"Models/Pinball/Models_Mobile/Materials/Material_0139", // 20
				"Models/Pinball/Models_Mobile/Materials/Material_014", // 21
				"Models/Pinball/Models_Mobile/Materials/Material_0140", // 22
				"Models/Pinball/Models_Mobile/Materials/Material_0142", // 23
				"Models/Pinball/Models_Mobile/Materials/Material_0144", // 24
				"Models/Pinball/Models_Mobile/Materials/Material_0145", // 25
				"Models/Pinball/Models_Mobile/Materials/Material_0147", // 26
				"Models/Pinball/Models_Mobile/Materials/Material_0149", // 27
				"Models/Pinball/Models_Mobile/Materials/Material_015", // 28
				"Models/Pinball/Models_Mobile/Materials/Material_0150", // 29
				"Models/Pinball/Models_Mobile/Materials/Material_0151", // 30
				"Models/Pinball/Models_Mobile/Materials/Material_0152", // 31
				"Models/Pinball/Models_Mobile/Materials/Material_0155", // 32
				"Models/Pinball/Models_Mobile/Materials/Material_0157", // 33
				"Models/Pinball/Models_Mobile/Materials/Material_0162", // 34
				"Models/Pinball/Models_Mobile/Materials/Material_0164", // 35
				"Models/Pinball/Models_Mobile/Materials/Material_0166", // 36
				"Models/Pinball/Models_Mobile/Materials/Material_0167", // 37
				"Models/Pinball/Models_Mobile/Materials/Material_0168", // 38
				"Models/Pinball/Models_Mobile/Materials/Material_019", // 39
				"Models/Pinball/Models_Mobile/Materials/Material_02", // 40
				"Models/Pinball/Models_Mobile/Materials/Material_0207", // 41
				"Models/Pinball/Models_Mobile/Materials/Material_0212", // 42
				"Models/Pinball/Models_Mobile/Materials/Material_0213", // 43
				"Models/Pinball/Models_Mobile/Materials/Material_0214", // 44
				"Models/Pinball/Models_Mobile/Materials/Material_0222", // 45
				"Models/Pinball/Models_Mobile/Materials/Material_0224", // 46
				"Models/Pinball/Models_Mobile/Materials/Material_0226", // 47
				"Models/Pinball/Models_Mobile/Materials/Material_0253", // 48
				"Models/Pinball/Models_Mobile/Materials/Material_0254", // 49
				"Models/Pinball/Models_Mobile/Materials/Material_0255", // 50
				"Models/Pinball/Models_Mobile/Materials/Material_0256", // 51
				"Models/Pinball/Models_Mobile/Materials/Material_0257", // 52
				"Models/Pinball/Models_Mobile/Materials/Material_0258", // 53
				"Models/Pinball/Models_Mobile/Materials/Material_03", // 54
				"Models/Pinball/Models_Mobile/Materials/Material_046", // 55
				"Models/Pinball/Models_Mobile/Materials/Material_052", // 56
				"Models/Pinball/Models_Mobile/Materials/Material_059", // 57
				"Models/Pinball/Models_Mobile/Materials/Material_06", // 58
				"Models/Pinball/Models_Mobile/Materials/Material_061", // 59
				"Models/Pinball/Models_Mobile/Materials/Material_064", // 60
				"Models/Pinball/Models_Mobile/Materials/Material_066", // 61
				"Models/Pinball/Models_Mobile/Materials/Material_067", // 62
				"Models/Pinball/Models_Mobile/Materials/Material_068", // 63
				"Models/Pinball/Models_Mobile/Materials/Material_06_Refonte", // 64
				"Models/Pinball/Models_Mobile/Materials/Material_070", // 65
				"Models/Pinball/Models_Mobile/Materials/Material_08", // 66
				"Models/Pinball/Models_Mobile/Materials/Material_085", // 67
				"Models/Pinball/Models_Mobile/Materials/Material_086", // 68
				"Models/Pinball/Models_Mobile/Materials/Material_088", // 69
				"Models/Pinball/Models_Mobile/Materials/Material_09", // 70
				"Models/Pinball/Models_Mobile/Materials/Material_090", // 71
				"Models/Pinball/Models_Mobile/Materials/Material_092", // 72
				"Models/Pinball/Models_Mobile/Materials/Material_093", // 73
				"Models/Pinball/Models_Mobile/Materials/Material_095", // 74
				"Models/Pinball/Models_Mobile/Materials/Material_10", // 75
				"Models/Pinball/Models_Mobile/Materials/Material_11", // 76
				"Models/Pinball/Models_Mobile/Materials/Material_12", // 77
				"Models/Pinball/Models_Mobile/Materials/Material_24", // 78
				"Models/Pinball/Models_Mobile/Materials/Material_25", // 79
				"Models/Pinball/Models_Mobile/Materials/Material_26", // 80
				"Models/Pinball/Models_Mobile/Materials/Material_27", // 81
				"Models/Pinball/Models_Mobile/Materials/Material_30", // 82
				"Models/Pinball/Models_Mobile/Materials/Material_31", // 83
				"Models/Pinball/Models_Mobile/Materials/Material_54", // 84
				"Models/Pinball/Models_Mobile/Materials/Material_55", // 85
				"Models/Pinball/Models_Mobile/Materials/Material_56", // 86
				"Models/Pinball/Models_Mobile/Materials/Sticker_024", // 87
				"Models/Pinball/Models_Mobile/Materials/Sticker_030", // 88
				"Models/Pinball/Models_Mobile/Materials/Sticker_038", // 89
				"Models/Pinball/Models_Mobile/Materials/Sticker_045", // 90
				"Models/Pinball/Models_Mobile/Materials/Sticker_046", // 91
				"Models/Pinball/Models_Mobile/Materials/Sticker_047", // 92
				"Models/Pinball/Models_Mobile/Materials/Sticker_049", // 93
				"Models/Pinball/Models_Mobile/Materials/Sticker_051", // 94
				"Models/Pinball/Models_Mobile/Materials/Sticker_063", // 95
				"Models/Pinball/Models_Mobile/Materials/Sticker_064", // 96
		};

		/// <summary>
		/// Holds two paths under Prefabs/Games: Camera at 0 and WheelCamCurve at 1. The
		/// PhysMaterials subfolder is kept in Prefabs_Games_PhysMaterialsArray.
		/// </summary>
		public string[] Prefabs_GamesArray = {
				"Prefabs/Games/Camera", // 0
				"Prefabs/Games/WheelCamCurve", // 1
		};

		/// <summary>
		/// Holds only SlotSprites, at index 0. The Blackjack, Cards2D, Lotto and Pachinko
		/// subfolders of Prefabs/GameUI each have their own array further down.
		/// </summary>
		public string[] Prefabs_GameUIArray = {
				"Prefabs/GameUI/SlotSprites", // 0
		};

		/// <summary>
		/// Holds a single path, the green RouletteTable_03 entry under Prefabs/Materials, at index
		/// 0.
		/// </summary>
		public string[] Prefabs_MaterialsArray = {
				"Prefabs/Materials/RouletteTable_03_Green", // 0
		};

		/// <summary>
		/// Holds four scratch card paths, each with a space in its name: Card Mask at 0, Character
		/// Texture at 1, Erase Mask at 2 and Mask at 3. The folder name Scratch Cards also contains
		/// a space. The array name turns it into an underscore, while the path strings keep the
		/// space.
		/// </summary>
		public string[] Prefabs_Scratch_CardsArray = {
				"Prefabs/Scratch Cards/Card Mask", // 0
				"Prefabs/Scratch Cards/Character Texture", // 1
				"Prefabs/Scratch Cards/Erase Mask", // 2
				"Prefabs/Scratch Cards/Mask", // 3
		};

		/// <summary>
		/// Holds two female accessory paths, variants 01 and 02, both Gold, at 0 and 1, so variant
		/// n is at n - 1.
		/// </summary>
		public string[] Prefabs_Characters_Female_AccessoriesArray = {
				"Prefabs/Characters/Female/Accessories/Female_Accessories_01_Gold", // 0
				"Prefabs/Characters/Female/Accessories/Female_Accessories_02_Gold", // 1
		};

		/// <summary>
		/// Holds 20 female clothes paths: five styles, 01 to 05, with four colour variants each.
		/// Every style has exactly four entries, so style s and position c (0 to 3 within the
		/// style, in listed order) sit at 4 * (s - 1) + c. Female_Clothes_03_PurpleRed is style 3,
		/// position 2, giving 4 * 2 + 2 = 10. The colour sets differ between styles, so the same
		/// position does not mean the same colour across styles.
		/// </summary>
		public string[] Prefabs_Characters_Female_ClothesArray = {
				"Prefabs/Characters/Female/Clothes/Female_Clothes_01_BlueBlack", // 0
				"Prefabs/Characters/Female/Clothes/Female_Clothes_01_GreenBlack", // 1
				"Prefabs/Characters/Female/Clothes/Female_Clothes_01_PinkBlack", // 2
				"Prefabs/Characters/Female/Clothes/Female_Clothes_01_YellowBlack", // 3
				"Prefabs/Characters/Female/Clothes/Female_Clothes_02_Blue", // 4
				"Prefabs/Characters/Female/Clothes/Female_Clothes_02_Cyan", // 5
				"Prefabs/Characters/Female/Clothes/Female_Clothes_02_Purple", // 6
				"Prefabs/Characters/Female/Clothes/Female_Clothes_02_Red", // 7
				"Prefabs/Characters/Female/Clothes/Female_Clothes_03_Blue", // 8
				"Prefabs/Characters/Female/Clothes/Female_Clothes_03_Purple", // 9
				"Prefabs/Characters/Female/Clothes/Female_Clothes_03_PurpleRed", // 10
				"Prefabs/Characters/Female/Clothes/Female_Clothes_03_Yellow", // 11
				"Prefabs/Characters/Female/Clothes/Female_Clothes_04_BlueBlack", // 12
				"Prefabs/Characters/Female/Clothes/Female_Clothes_04_CyanBlack", // 13
				"Prefabs/Characters/Female/Clothes/Female_Clothes_04_OrangeBlack", // 14
				"Prefabs/Characters/Female/Clothes/Female_Clothes_04_PurpleBlack", // 15
				"Prefabs/Characters/Female/Clothes/Female_Clothes_05_CyanWhite", // 16
				"Prefabs/Characters/Female/Clothes/Female_Clothes_05_OrangeWhite", // 17
				"Prefabs/Characters/Female/Clothes/Female_Clothes_05_PurpleWhite", // 18
				"Prefabs/Characters/Female/Clothes/Female_Clothes_05_YellowWhite", // 19
		};

		/// <summary>
		/// Holds 31 female hair paths. Styles 01 to 04 have six colours each, at 0 to 23, and style
		/// 05 has seven, at 24 to 30, so a stride of six works only up to style 04. The colour sets
		/// also vary: style 02 has Blue and no Grey, while style 05 has both. As a result
		/// Female_Hair_05_Grey is at 27, while Female_Hair_01_Grey is at 2.
		/// </summary>
		public string[] Prefabs_Characters_Female_HairArray = {
				"Prefabs/Characters/Female/Hair/Female_Hair_01_Brown", // 0
				"Prefabs/Characters/Female/Hair/Female_Hair_01_DarkBrown", // 1
				"Prefabs/Characters/Female/Hair/Female_Hair_01_Grey", // 2
				"Prefabs/Characters/Female/Hair/Female_Hair_01_Orange", // 3
				"Prefabs/Characters/Female/Hair/Female_Hair_01_White", // 4
				"Prefabs/Characters/Female/Hair/Female_Hair_01_Yellow", // 5
				"Prefabs/Characters/Female/Hair/Female_Hair_02_Blue", // 6
				"Prefabs/Characters/Female/Hair/Female_Hair_02_Brown", // 7
				"Prefabs/Characters/Female/Hair/Female_Hair_02_DarkBrown", // 8
				"Prefabs/Characters/Female/Hair/Female_Hair_02_Orange", // 9
				"Prefabs/Characters/Female/Hair/Female_Hair_02_White", // 10
				"Prefabs/Characters/Female/Hair/Female_Hair_02_Yellow", // 11
				"Prefabs/Characters/Female/Hair/Female_Hair_03_Brown", // 12
				"Prefabs/Characters/Female/Hair/Female_Hair_03_DarkBrown", // 13
				"Prefabs/Characters/Female/Hair/Female_Hair_03_Grey", // 14
				"Prefabs/Characters/Female/Hair/Female_Hair_03_Orange", // 15
				"Prefabs/Characters/Female/Hair/Female_Hair_03_White", // 16
				"Prefabs/Characters/Female/Hair/Female_Hair_03_Yellow", // 17
				"Prefabs/Characters/Female/Hair/Female_Hair_04_Brown", // 18
				"Prefabs/Characters/Female/Hair/Female_Hair_04_DarkBrown", // 19
				"Prefabs/Characters/Female/Hair/Female_Hair_04_Grey", // 20
				"Prefabs/Characters/Female/Hair/Female_Hair_04_Orange", // 21
				"Prefabs/Characters/Female/Hair/Female_Hair_04_White", // 22
				"Prefabs/Characters/Female/Hair/Female_Hair_04_Yellow", // 23
				"Prefabs/Characters/Female/Hair/Female_Hair_05_Blue", // 24
				"Prefabs/Characters/Female/Hair/Female_Hair_05_Brown", // 25
				"Prefabs/Characters/Female/Hair/Female_Hair_05_DarkBrown", // 26
				"Prefabs/Characters/Female/Hair/Female_Hair_05_Grey", // 27
				"Prefabs/Characters/Female/Hair/Female_Hair_05_Orange", // 28
				"Prefabs/Characters/Female/Hair/Female_Hair_05_White", // 29
				"Prefabs/Characters/Female/Hair/Female_Hair_05_Yellow", // 30
		};

		/// <summary>
		/// Holds Dark at 0 and Light at 1, the same order as Prefabs_Characters_Female_SkinsArray.
		/// One index therefore picks matching head and hands-and-legs paths from the two arrays.
		/// </summary>
		public string[] Prefabs_Characters_Female_HandsLegsArray = {
				"Prefabs/Characters/Female/HandsLegs/Female_HandsLegs_Simple_Dark", // 0
				"Prefabs/Characters/Female/HandsLegs/Female_HandsLegs_Simple_Light", // 1
		};

		/// <summary>
		/// Holds 29 female hat paths. Styles 01 to 03 have six colours each, at 0 to 17; style 04
		/// has five, at 18 to 22; style 05 has six, at 23 to 28. The colours change between styles:
		/// style 03 brings in Green and Red, and style 04 brings in Black. A colour has to be
		/// looked up within its style's range rather than found by a fixed offset.
		/// </summary>
		public string[] Prefabs_Characters_Female_HatsArray = {
				"Prefabs/Characters/Female/Hats/Female_Hat_01_Blue", // 0
				"Prefabs/Characters/Female/Hats/Female_Hat_01_Brown", // 1
				"Prefabs/Characters/Female/Hats/Female_Hat_01_Grey", // 2
				"Prefabs/Characters/Female/Hats/Female_Hat_01_Orange", // 3
				"Prefabs/Characters/Female/Hats/Female_Hat_01_Pink", // 4
				"Prefabs/Characters/Female/Hats/Female_Hat_01_Yellow", // 5
				"Prefabs/Characters/Female/Hats/Female_Hat_02_Blue", // 6
				"Prefabs/Characters/Female/Hats/Female_Hat_02_Brown", // 7
				"Prefabs/Characters/Female/Hats/Female_Hat_02_Grey", // 8
				"Prefabs/Characters/Female/Hats/Female_Hat_02_Orange", // 9
				"Prefabs/Characters/Female/Hats/Female_Hat_02_Pink", // 10
				"Prefabs/Characters/Female/Hats/Female_Hat_02_Yellow", // 11
				"Prefabs/Characters/Female/Hats/Female_Hat_03_Blue", // 12
				"Prefabs/Characters/Female/Hats/Female_Hat_03_Brown", // 13
				"Prefabs/Characters/Female/Hats/Female_Hat_03_Green", // 14
				"Prefabs/Characters/Female/Hats/Female_Hat_03_Pink", // 15
				"Prefabs/Characters/Female/Hats/Female_Hat_03_Red", // 16
				"Prefabs/Characters/Female/Hats/Female_Hat_03_Yellow", // 17
				"Prefabs/Characters/Female/Hats/Female_Hat_04_Black", // 18
				"Prefabs/Characters/Female/Hats/Female_Hat_04_Blue", // 19
				"Prefabs/Characters/Female/Hats/Female_Hat_04_Pink", // 20
				"Prefabs/Characters/Female/Hats/Female_Hat_04_Red", // 21
				"Prefabs/Characters/Female/Hats/Female_Hat_04_Yellow", // 22
				"Prefabs/Characters/Female/Hats/Female_Hat_05_Black", // 23
				"Prefabs/Characters/Female/Hats/Female_Hat_05_Blue", // 24
				"Prefabs/Characters/Female/Hats/Female_Hat_05_Green", // 25
				"Prefabs/Characters/Female/Hats/Female_Hat_05_Pink", // 26
				"Prefabs/Characters/Female/Hats/Female_Hat_05_Red", // 27
				"Prefabs/Characters/Female/Hats/Female_Hat_05_Yellow", // 28
		};

		/// <summary>
		/// Holds a single female shoe path, Simple_Black, at index 0.
		/// </summary>
		public string[] Prefabs_Characters_Female_ShoesArray = {
				"Prefabs/Characters/Female/Shoes/Female_Shoes_Simple_Black", // 0
		};

		/// <summary>
		/// Holds the Dark head at 0 and the Light head at 1, in line with the female HandsLegs
		/// array. The female files are named Female_Head, while the male skin array uses the name
		/// Male_Skin.
		/// </summary>
		public string[] Prefabs_Characters_Female_SkinsArray = {
				"Prefabs/Characters/Female/Skins/Female_Head_Dark", // 0
				"Prefabs/Characters/Female/Skins/Female_Head_Light", // 1
		};

		/// <summary>
		/// Holds five paths from the Materials subfolder of Female/Hair. Female_Hair_04_DarkBrown
		/// and Female_Hair_04_Grey share names with entries in Prefabs_Characters_Female_HairArray
		/// (at 19 and 20 there, 0 and 1 here), but they point into a different folder. "Orange 1"
		/// at 2 and "Orange 2" at 3 come before plain "Orange" at 4.
		/// </summary>
		public string[] Prefabs_Characters_Female_Hair_MaterialsArray = {
				"Prefabs/Characters/Female/Hair/Materials/Female_Hair_04_DarkBrown", // 0
				"Prefabs/Characters/Female/Hair/Materials/Female_Hair_04_Grey", // 1
				"Prefabs/Characters/Female/Hair/Materials/Female_Hair_04_Orange 1", // 2
				"Prefabs/Characters/Female/Hair/Materials/Female_Hair_04_Orange 2", // 3
				"Prefabs/Characters/Female/Hair/Materials/Female_Hair_04_Orange", // 4
		};

		/// <summary>
		/// Holds eight cowgirl paths in two name families. The Cowgirl_ entries for clothes, face,
		/// legs and hands, and shoes are at 0 to 3. The Female_Special_05_ entries for clothes,
		/// hands and legs, head and shoes are at 4 to 7. The two families sort their parts
		/// differently: Face is at 1 but Head at 6, and Legs_Hands is at 2 but HandsLegs at 5. So
		/// no single offset maps one family's part to the other's.
		/// </summary>
		public string[] Prefabs_Characters_Female_Special_CowgirlArray = {
				"Prefabs/Characters/Female/Special/Cowgirl/Cowgirl_Clothes", // 0
				"Prefabs/Characters/Female/Special/Cowgirl/Cowgirl_Face", // 1
				"Prefabs/Characters/Female/Special/Cowgirl/Cowgirl_Legs_Hands", // 2
				"Prefabs/Characters/Female/Special/Cowgirl/Cowgirl_Shoes", // 3
				"Prefabs/Characters/Female/Special/Cowgirl/Female_Special_05_Clothes", // 4
				"Prefabs/Characters/Female/Special/Cowgirl/Female_Special_05_HandsLegs", // 5
				"Prefabs/Characters/Female/Special/Cowgirl/Female_Special_05_Head", // 6
				"Prefabs/Characters/Female/Special/Cowgirl/Female_Special_05_Shoes", // 7
		};

		/// <summary>
		/// Holds eight croupier paths. The Croupier_ clothes, face, legs and hands, and shoes are
		/// at 0 to 3. The Female_Special_03_ clothes, hair, hands and legs, and head are at 4 to 7.
		/// The families cover different parts: only the Female_Special_03_ family has a hair entry,
		/// at 5, and only the Croupier_ family has shoes, at 3.
		/// </summary>
		public string[] Prefabs_Characters_Female_Special_CroupierArray = {
				"Prefabs/Characters/Female/Special/Croupier/Croupier_Clothes", // 0
				"Prefabs/Characters/Female/Special/Croupier/Croupier_Face", // 1
				"Prefabs/Characters/Female/Special/Croupier/Croupier_Legs_Hands", // 2
				"Prefabs/Characters/Female/Special/Croupier/Croupier_Shoes", // 3
				"Prefabs/Characters/Female/Special/Croupier/Female_Special_03_Clothes", // 4
				"Prefabs/Characters/Female/Special/Croupier/Female_Special_03_Hair_06", // 5
				"Prefabs/Characters/Female/Special/Croupier/Female_Special_03_HandsLegs", // 6
				"Prefabs/Characters/Female/Special/Croupier/Female_Special_03_Head", // 7
		};

		/// <summary>
		/// Holds ten goddess paths. Here the Female_Special_04_ family comes first, at 0 to 4, and
		/// the Goddess_ family second, at 5 to 9. This is the reverse of the cowgirl and croupier
		/// arrays, because names are ordered by their characters and F precedes G. Goddess_Clothes
		/// is therefore at 5, while Cowgirl_Clothes is at 0 in its own array.
		/// </summary>
		public string[] Prefabs_Characters_Female_Special_GoddessArray = {
				"Prefabs/Characters/Female/Special/Goddess/Female_Special_04_Clothes", // 0
				"Prefabs/Characters/Female/Special/Goddess/Female_Special_04_Hair_06", // 1
				"Prefabs/Characters/Female/Special/Goddess/Female_Special_04_HandsLegs", // 2
				"Prefabs/Characters/Female/Special/Goddess/Female_Special_04_Head", // 3
				"Prefabs/Characters/Female/Special/Goddess/Female_Special_04_Shoes", // 4
				"Prefabs/Characters/Female/Special/Goddess/Goddess_Clothes", // 5
				"Prefabs/Characters/Female/Special/Goddess/Goddess_Face", // 6
				"Prefabs/Characters/Female/Special/Goddess/Goddess_Hair", // 7
				"Prefabs/Characters/Female/Special/Goddess/Goddess_Legs_Hands", // 8
				"Prefabs/Characters/Female/Special/Goddess/Goddess_Shoes", // 9
		};

		/// <summary>
		/// Holds ten queen paths in the goddess layout. The Female_Special_01_ clothes, hair, hands
		/// and legs, head and shoes are at 0 to 4. The Queen_ clothes, face, hair, legs and hands,
		/// and shoes are at 5 to 9. Each kind of part sits at the same index in the queen and
		/// goddess arrays, for example the shoes at 4 and 9.
		/// </summary>
		public string[] Prefabs_Characters_Female_Special_QueenArray = {
				"Prefabs/Characters/Female/Special/Queen/Female_Special_01_Clothes", // 0
				"Prefabs/Characters/Female/Special/Queen/Female_Special_01_Hair_01", // 1
				"Prefabs/Characters/Female/Special/Queen/Female_Special_01_HandsLegs", // 2
				"Prefabs/Characters/Female/Special/Queen/Female_Special_01_Head", // 3
				"Prefabs/Characters/Female/Special/Queen/Female_Special_01_Shoes", // 4
				"Prefabs/Characters/Female/Special/Queen/Queen_Clothes", // 5
				"Prefabs/Characters/Female/Special/Queen/Queen_Face", // 6
				"Prefabs/Characters/Female/Special/Queen/Queen_Hair", // 7
				"Prefabs/Characters/Female/Special/Queen/Queen_Legs_Hands", // 8
				"Prefabs/Characters/Female/Special/Queen/Queen_Shoes", // 9
		};

		/// <summary>
		/// Holds six dark schoolgirl paths. The Female_Special_02_ clothes and hands-and-legs are
		/// at 0 and 1, then the Schoolgirl_ clothes, face, legs and hands, and shoes are at 2 to 5.
		/// This array has no Schoolgirl_Hair, unlike the light one. Legs_Hands is therefore at 4
		/// here and 5 there, and Shoes at 5 here and 6 there; only indices 0 to 3 name the same
		/// part in both arrays.
		/// </summary>
		public string[] Prefabs_Characters_Female_Special_Schoolgirl_DarkArray = {
				"Prefabs/Characters/Female/Special/Schoolgirl_Dark/Female_Special_02_Clothes_Dark", // 0
				"Prefabs/Characters/Female/Special/Schoolgirl_Dark/Female_Special_02_HandsLegs_Dark", // 1
				"Prefabs/Characters/Female/Special/Schoolgirl_Dark/Schoolgirl_Clothes", // 2
				"Prefabs/Characters/Female/Special/Schoolgirl_Dark/Schoolgirl_Face", // 3
				"Prefabs/Characters/Female/Special/Schoolgirl_Dark/Schoolgirl_Legs_Hands", // 4
				"Prefabs/Characters/Female/Special/Schoolgirl_Dark/Schoolgirl_Shoes", // 5
		};

		/// <summary>
		/// Holds seven light schoolgirl paths, with Schoolgirl_Hair at 4 pushing Legs_Hands to 5
		/// and Shoes to 6. The Female_Special_02_ clothes entry here has no _Dark or _Light suffix,
		/// while its hands-and-legs entry ends in _Light. Swapping one suffix therefore cannot turn
		/// the paths of one schoolgirl array into those of the other.
		/// </summary>
		public string[] Prefabs_Characters_Female_Special_Schoolgirl_LightArray = {
				"Prefabs/Characters/Female/Special/Schoolgirl_Light/Female_Special_02_Clothes", // 0
				"Prefabs/Characters/Female/Special/Schoolgirl_Light/Female_Special_02_HandsLegs_Light", // 1
				"Prefabs/Characters/Female/Special/Schoolgirl_Light/Schoolgirl_Clothes", // 2
				"Prefabs/Characters/Female/Special/Schoolgirl_Light/Schoolgirl_Face", // 3
				"Prefabs/Characters/Female/Special/Schoolgirl_Light/Schoolgirl_Hair", // 4
				"Prefabs/Characters/Female/Special/Schoolgirl_Light/Schoolgirl_Legs_Hands", // 5
				"Prefabs/Characters/Female/Special/Schoolgirl_Light/Schoolgirl_Shoes", // 6
		};

		/// <summary>
		/// Holds twelve beard paths: style 01 at 0 to 5 and style 02 at 6 to 11, each in the same
		/// six colours and order. Style s and colour position c give 6 * (s - 1) + c, so
		/// Male_Beards_02_Grey is at 6 + 2 = 8. The same colour order appears in the mustache array
		/// and in the first female hair style.
		/// </summary>
		public string[] Prefabs_Characters_Male_BeardsArray = {
				"Prefabs/Characters/Male/Beards/Male_Beards_01_Brown", // 0
				"Prefabs/Characters/Male/Beards/Male_Beards_01_DarkBrown", // 1
				"Prefabs/Characters/Male/Beards/Male_Beards_01_Grey", // 2
				"Prefabs/Characters/Male/Beards/Male_Beards_01_Orange", // 3
				"Prefabs/Characters/Male/Beards/Male_Beards_01_White", // 4
				"Prefabs/Characters/Male/Beards/Male_Beards_01_Yellow", // 5
				"Prefabs/Characters/Male/Beards/Male_Beards_02_Brown", // 6
				"Prefabs/Characters/Male/Beards/Male_Beards_02_DarkBrown", // 7
				"Prefabs/Characters/Male/Beards/Male_Beards_02_Grey", // 8
				"Prefabs/Characters/Male/Beards/Male_Beards_02_Orange", // 9
				"Prefabs/Characters/Male/Beards/Male_Beards_02_White", // 10
				"Prefabs/Characters/Male/Beards/Male_Beards_02_Yellow", // 11
		};

		/// <summary>
		/// Holds two greyscale glasses paths, with variant n at index n - 1.
		/// </summary>
		public string[] Prefabs_Characters_Male_GlassesArray = {
				"Prefabs/Characters/Male/Glasses/Male_Glasses_01_Greyscale", // 0
				"Prefabs/Characters/Male/Glasses/Male_Glasses_02_Greyscale", // 1
		};

		/// <summary>
		/// Holds 21 male hair paths in styles of uneven size. Style 01 has seven, at 0 to 6,
		/// starting with the two Afro entries; 02 has five, at 7 to 11; 03 has six, at 12 to 17; 04
		/// has three, at 18 to 20. No stride fits, so Male_Hair_03_Grey, for example, sits at 14
		/// and has to be read from the list.
		/// </summary>
		public string[] Prefabs_Characters_Male_HairArray = {
				"Prefabs/Characters/Male/Hair/Male_Hair_01_AfroDark", // 0
				"Prefabs/Characters/Male/Hair/Male_Hair_01_AfroGrey", // 1
				"Prefabs/Characters/Male/Hair/Male_Hair_01_Brown", // 2
				"Prefabs/Characters/Male/Hair/Male_Hair_01_Grey", // 3
				"Prefabs/Characters/Male/Hair/Male_Hair_01_Orange", // 4
				"Prefabs/Characters/Male/Hair/Male_Hair_01_White", // 5
				"Prefabs/Characters/Male/Hair/Male_Hair_01_Yellow", // 6
				"Prefabs/Characters/Male/Hair/Male_Hair_02_Brown", // 7
				"Prefabs/Characters/Male/Hair/Male_Hair_02_Grey", // 8
				"Prefabs/Characters/Male/Hair/Male_Hair_02_Orange", // 9
				"Prefabs/Characters/Male/Hair/Male_Hair_02_White", // 10
				"Prefabs/Characters/Male/Hair/Male_Hair_02_Yellow", // 11
				"Prefabs/Characters/Male/Hair/Male_Hair_03_Brown", // 12
				"Prefabs/Characters/Male/Hair/Male_Hair_03_DarkBrown", // 13
				"Prefabs/Characters/Male/Hair/Male_Hair_03_Grey", // 14
				"Prefabs/Characters/Male/Hair/Male_Hair_03_Orange", // 15
				"Prefabs/Characters/Male/Hair/Male_Hair_03_White", // 16
				"Prefabs/Characters/Male/Hair/Male_Hair_03_Yellow", // 17
				"Prefabs/Characters/Male/Hair/Male_Hair_04_Brown", // 18
				"Prefabs/Characters/Male/Hair/Male_Hair_04_Grey", // 19
				"Prefabs/Characters/Male/Hair/Male_Hair_04_White", // 20
		};

		/// <summary>
		/// Holds 25 male hat paths. Styles 01 to 04 have six colours each, at 0 to 23, so 6 * (s -
		/// 1) + c locates an entry within them. The colour sets differ, though: style 01 has Black
		/// and no Yellow, and style 02 has Yellow and no Black. Style 05 is a single entry with no
		/// colour suffix, at 24.
		/// </summary>
		public string[] Prefabs_Characters_Male_HatsArray = {
				"Prefabs/Characters/Male/Hats/Male_Hat_01_Black", // 0
				"Prefabs/Characters/Male/Hats/Male_Hat_01_Blue", // 1
				"Prefabs/Characters/Male/Hats/Male_Hat_01_Brown", // 2
				"Prefabs/Characters/Male/Hats/Male_Hat_01_Green", // 3
				"Prefabs/Characters/Male/Hats/Male_Hat_01_Grey", // 4
				"Prefabs/Characters/Male/Hats/Male_Hat_01_Red", // 5
				"Prefabs/Characters/Male/Hats/Male_Hat_02_Blue", // 6
				"Prefabs/Characters/Male/Hats/Male_Hat_02_Brown", // 7
				"Prefabs/Characters/Male/Hats/Male_Hat_02_Green", // 8
				"Prefabs/Characters/Male/Hats/Male_Hat_02_Grey", // 9
				"Prefabs/Characters/Male/Hats/Male_Hat_02_Red", // 10
				"Prefabs/Characters/Male/Hats/Male_Hat_02_Yellow", // 11
				"Prefabs/Characters/Male/Hats/Male_Hat_03_Black", // 12
				"Prefabs/Characters/Male/Hats/Male_Hat_03_Blue", // 13
				"Prefabs/Characters/Male/Hats/Male_Hat_03_Brown", // 14
				"Prefabs/Characters/Male/Hats/Male_Hat_03_Green", // 15
				"Prefabs/Characters/Male/Hats/Male_Hat_03_Grey", // 16
				"Prefabs/Characters/Male/Hats/Male_Hat_03_Red", // 17
				"Prefabs/Characters/Male/Hats/Male_Hat_04_Black", // 18
				"Prefabs/Characters/Male/Hats/Male_Hat_04_Blue", // 19
				"Prefabs/Characters/Male/Hats/Male_Hat_04_Brown", // 20
				"Prefabs/Characters/Male/Hats/Male_Hat_04_Green", // 21
				"Prefabs/Characters/Male/Hats/Male_Hat_04_Grey", // 22
				"Prefabs/Characters/Male/Hats/Male_Hat_04_Red", // 23
				"Prefabs/Characters/Male/Hats/Male_Hat_05", // 24
		};

		/// <summary>
		/// Holds six mustache paths for style 01, in the same colour order as beard style 01. The
		/// mustache at index c therefore has the same colour as the beard at index c.
		/// </summary>
		public string[] Prefabs_Characters_Male_MustachesArray = {
				"Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_Brown", // 0
				"Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_DarkBrown", // 1
				"Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_Grey", // 2
				"Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_Orange", // 3
				"Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_White", // 4
				"Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_Yellow", // 5
		};

		/// <summary>
		/// Holds 14 trouser paths: Simple at 0 to 6 and Stripes at 7 to 13, each in the same seven
		/// colours and order. The striped version of the entry at index i is at i + 7, so
		/// Simple_Red at 5 pairs with Stripes_Red at 12. The folder is named Pants, while the files
		/// are named Male_Trousers.
		/// </summary>
		public string[] Prefabs_Characters_Male_PantsArray = {
				"Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Black", // 0
				"Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Blue", // 1
				"Prefabs/Characters/Male/Pants/Male_Trousers_Simple_BrightBlue", // 2
				"Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Brown", // 3
				"Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Green", // 4
				"Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Red", // 5
				"Prefabs/Characters/Male/Pants/Male_Trousers_Simple_White", // 6
				"Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Black", // 7
				"Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Blue", // 8
				"Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_BrightBlue", // 9
				"Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Brown", // 10
				"Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Green", // 11
				"Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Red", // 12
				"Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_White", // 13
		};

		/// <summary>
		/// Holds a single male shoe path at index 0, like the one-entry female shoe array.
		/// </summary>
		public string[] Prefabs_Characters_Male_ShoesArray = {
				"Prefabs/Characters/Male/Shoes/Male_Shoes_Simple_Black", // 0
		};

		/// <summary>
		/// Holds Dark at 0 and Light at 1, the same order as the female skin and hands-and-legs
		/// arrays, so index 0 selects the dark variant in each of them.
		/// </summary>
		public string[] Prefabs_Characters_Male_SkinsArray = {
				"Prefabs/Characters/Male/Skins/Male_Skin_Dark", // 0
				"Prefabs/Characters/Male/Skins/Male_Skin_Light", // 1
		};

		/// <summary>
		/// Holds 26 male top paths in seven styles of uneven size. Style 01 has five, at 0 to 4; 02
		/// has three, at 5 to 7; 03 has four, at 8 to 11; 04 has three two-colour names, at 12 to
		/// 14; 05 has four, at 15 to 18; 06 has three, at 19 to 21; 07 has four, at 22 to 25.
		/// Male_Top_05_Purple lands at 17 by counting through the earlier styles, not by a stride.
		/// </summary>
		public string[] Prefabs_Characters_Male_TopsArray = {
				"Prefabs/Characters/Male/Tops/Male_Top_01_BrightBlue", // 0
				"Prefabs/Characters/Male/Tops/Male_Top_01_Green", // 1
				"Prefabs/Characters/Male/Tops/Male_Top_01_Orange", // 2
				"Prefabs/Characters/Male/Tops/Male_Top_01_Red", // 3
				"Prefabs/Characters/Male/Tops/Male_Top_01_White", // 4
				"Prefabs/Characters/Male/Tops/Male_Top_02_Blue", // 5
				"Prefabs/Characters/Male/Tops/Male_Top_02_Green", // 6
				"Prefabs/Characters/Male/Tops/Male_Top_02_Red", // 7
				"Prefabs/Characters/Male/Tops/Male_Top_03_Black", // 8
				"Prefabs/Characters/Male/Tops/Male_Top_03_BrightBlue", // 9
				"Prefabs/Characters/Male/Tops/Male_Top_03_Orange", // 10
				"Prefabs/Characters/Male/Tops/Male_Top_03_White", // 11
				"Prefabs/Characters/Male/Tops/Male_Top_04_BlackOrange", // 12
				"Prefabs/Characters/Male/Tops/Male_Top_04_BlueGrey", // 13
				"Prefabs/Characters/Male/Tops/Male_Top_04_GreenWhite", // 14
				"Prefabs/Characters/Male/Tops/Male_Top_05_Cyan", // 15
				"Prefabs/Characters/Male/Tops/Male_Top_05_Orange", // 16
				"Prefabs/Characters/Male/Tops/Male_Top_05_Purple", // 17
				"Prefabs/Characters/Male/Tops/Male_Top_05_Yellow", // 18
				"Prefabs/Characters/Male/Tops/Male_Top_06_Blue", // 19
				"Prefabs/Characters/Male/Tops/Male_Top_06_Purple", // 20
				"Prefabs/Characters/Male/Tops/Male_Top_06_Red", // 21
				"Prefabs/Characters/Male/Tops/Male_Top_07_Blue", // 22
				"Prefabs/Characters/Male/Tops/Male_Top_07_Green", // 23
				"Prefabs/Characters/Male/Tops/Male_Top_07_Red", // 24
				"Prefabs/Characters/Male/Tops/Male_Top_07_Yellow", // 25
		};

		/// <summary>
		/// Holds six paths. The Broke_ shoes, skin, top and trousers are at 0 to 3, then the
		/// Male_Special_02_ top and trousers at 4 and 5. The Male_Special_02_ top or trousers
		/// therefore sits two places after its Broke_ counterpart. The Cowboy and Elvis arrays use
		/// this same layout.
		/// </summary>
		public string[] Prefabs_Characters_Male_Special_BrokeArray = {
				"Prefabs/Characters/Male/Special/Broke/Broke_Shoes", // 0
				"Prefabs/Characters/Male/Special/Broke/Broke_Skin", // 1
				"Prefabs/Characters/Male/Special/Broke/Broke_Top", // 2
				"Prefabs/Characters/Male/Special/Broke/Broke_Trousers", // 3
				"Prefabs/Characters/Male/Special/Broke/Male_Special_02_Top", // 4
				"Prefabs/Characters/Male/Special/Broke/Male_Special_02_Trousers", // 5
		};

		/// <summary>
		/// Uses the Broke layout, with the Male_Special_03_ family at 4 and 5. Cowboy_Top is at 2
		/// and Male_Special_03_Top at 4; Cowboy_Trousers is at 3 and Male_Special_03_Trousers at 5.
		/// </summary>
		public string[] Prefabs_Characters_Male_Special_CowboyArray = {
				"Prefabs/Characters/Male/Special/Cowboy/Cowboy_Shoes", // 0
				"Prefabs/Characters/Male/Special/Cowboy/Cowboy_Skin", // 1
				"Prefabs/Characters/Male/Special/Cowboy/Cowboy_Top", // 2
				"Prefabs/Characters/Male/Special/Cowboy/Cowboy_Trousers", // 3
				"Prefabs/Characters/Male/Special/Cowboy/Male_Special_03_Top", // 4
				"Prefabs/Characters/Male/Special/Cowboy/Male_Special_03_Trousers", // 5
		};

		/// <summary>
		/// Holds nine croupier paths. The Croupier_ hair, shoes, skin, top and trousers are at 0 to
		/// 4, then the Man_Special_08_ hair, skin, top and trousers at 5 to 8. The second family
		/// has no shoes, so only the hair entries are five apart (0 and 5); skin, top and trousers
		/// are four apart (2 and 6, 3 and 7, 4 and 8). The prefix here is Man_Special, while the
		/// Broke, Cowboy, Elvis, Jack and King arrays use Male_Special.
		/// </summary>
		public string[] Prefabs_Characters_Male_Special_CroupierArray = {
				"Prefabs/Characters/Male/Special/Croupier/Croupier_Hair", // 0
				"Prefabs/Characters/Male/Special/Croupier/Croupier_Shoes", // 1
				"Prefabs/Characters/Male/Special/Croupier/Croupier_Skin", // 2
				"Prefabs/Characters/Male/Special/Croupier/Croupier_Top", // 3
				"Prefabs/Characters/Male/Special/Croupier/Croupier_Trousers", // 4
				"Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Hair_01", // 5
				"Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Skin", // 6
				"Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Top", // 7
				"Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Trousers", // 8
		};

		/// <summary>
		/// Uses the male croupier layout. The Dracula_ hair, shoes, skin, top and trousers are at 0
		/// to 4, then the Man_Special_07_ hair, skin, top and trousers at 5 to 8. The second family
		/// again has no shoes, so Dracula_Skin at 2 pairs with Man_Special_07_Skin at 6.
		/// </summary>
		public string[] Prefabs_Characters_Male_Special_DraculaArray = {
				"Prefabs/Characters/Male/Special/Dracula/Dracula_Hair", // 0
				"Prefabs/Characters/Male/Special/Dracula/Dracula_Shoes", // 1
				"Prefabs/Characters/Male/Special/Dracula/Dracula_Skin", // 2
				"Prefabs/Characters/Male/Special/Dracula/Dracula_Top", // 3
				"Prefabs/Characters/Male/Special/Dracula/Dracula_Trousers", // 4
				"Prefabs/Characters/Male/Special/Dracula/Man_Special_07_Hair_02", // 5
				"Prefabs/Characters/Male/Special/Dracula/Man_Special_07_Skin", // 6
				"Prefabs/Characters/Male/Special/Dracula/Man_Special_07_Top", // 7
				"Prefabs/Characters/Male/Special/Dracula/Man_Special_07_Trousers", // 8
		};

		/// <summary>
		/// Uses the Broke and Cowboy layout. The Elvis_ shoes, skin, top and trousers are at 0 to
		/// 3, and the Male_Special_01_ top and trousers at 4 and 5.
		/// </summary>
		public string[] Prefabs_Characters_Male_Special_ElvisArray = {
				"Prefabs/Characters/Male/Special/Elvis/Elvis_Shoes", // 0
				"Prefabs/Characters/Male/Special/Elvis/Elvis_Skin", // 1
				"Prefabs/Characters/Male/Special/Elvis/Elvis_Top", // 2
				"Prefabs/Characters/Male/Special/Elvis/Elvis_Trousers", // 3
				"Prefabs/Characters/Male/Special/Elvis/Male_Special_01_Top", // 4
				"Prefabs/Characters/Male/Special/Elvis/Male_Special_01_Trousers", // 5
		};

		/// <summary>
		/// Holds ten paths. The Jack_ hair, shoes, skin, top and trousers are at 0 to 4, and
		/// Male_Special_04_ entries for the same five parts are at 5 to 9. Both families list all
		/// five parts in the same order, so the counterpart of the Jack_ part at i is at i + 5;
		/// Jack_Skin is at 2 and Male_Special_04_Skin at 7.
		/// </summary>
		public string[] Prefabs_Characters_Male_Special_JackArray = {
				"Prefabs/Characters/Male/Special/Jack/Jack_Hair", // 0
				"Prefabs/Characters/Male/Special/Jack/Jack_Shoes", // 1
				"Prefabs/Characters/Male/Special/Jack/Jack_Skin", // 2
				"Prefabs/Characters/Male/Special/Jack/Jack_Top", // 3
				"Prefabs/Characters/Male/Special/Jack/Jack_Trousers", // 4
				"Prefabs/Characters/Male/Special/Jack/Male_Special_04_Hair_01", // 5
				"Prefabs/Characters/Male/Special/Jack/Male_Special_04_Shoes", // 6
				"Prefabs/Characters/Male/Special/Jack/Male_Special_04_Skin", // 7
				"Prefabs/Characters/Male/Special/Jack/Male_Special_04_Top", // 8
				"Prefabs/Characters/Male/Special/Jack/Male_Special_04_Trousers", // 9
		};

		/// <summary>
		/// Holds 13 king paths. The King_ beard, hair, mustache, shoes, skin, top and trousers are
		/// at 0 to 6, then the Male_Special_05_ beard, hair, mustache, skin, top and trousers at 7
		/// to 12. The second family has no shoes, so beard, hair and mustache are seven apart (0
		/// and 7), while skin, top and trousers are six apart (4 and 10). No other outfit array
		/// here has beard or mustache entries.
		/// </summary>
		public string[] Prefabs_Characters_Male_Special_KingArray = {
				"Prefabs/Characters/Male/Special/King/King_Beard", // 0
				"Prefabs/Characters/Male/Special/King/King_Hair", // 1
				"Prefabs/Characters/Male/Special/King/King_Mustache", // 2
				"Prefabs/Characters/Male/Special/King/King_Shoes", // 3
				"Prefabs/Characters/Male/Special/King/King_Skin", // 4
				"Prefabs/Characters/Male/Special/King/King_Top", // 5
				"Prefabs/Characters/Male/Special/King/King_Trousers", // 6
				"Prefabs/Characters/Male/Special/King/Male_Special_05_Beards_01", // 7
				"Prefabs/Characters/Male/Special/King/Male_Special_05_Hair_02", // 8
				"Prefabs/Characters/Male/Special/King/Male_Special_05_Mustaches_01", // 9
				"Prefabs/Characters/Male/Special/King/Male_Special_05_Skin", // 10
				"Prefabs/Characters/Male/Special/King/Male_Special_05_Top", // 11
				"Prefabs/Characters/Male/Special/King/Male_Special_05_Trousers", // 12
		};

		/// <summary>
		/// Holds seven ninja paths with the families reversed. The Man_Special_06_ shoes, skin and
		/// top come first, at 0 to 2, because M precedes N; the Ninja_ shoes, skin, top and
		/// trousers follow at 3 to 6. Ninja_Shoes is thus at 3, whereas the Broke, Cowboy and Elvis
		/// arrays keep their shoe entry at 0. Only the Ninja_ family has a trousers entry.
		/// </summary>
		public string[] Prefabs_Characters_Male_Special_NinjaArray = {
				"Prefabs/Characters/Male/Special/Ninja/Man_Special_06_Shoes", // 0
				"Prefabs/Characters/Male/Special/Ninja/Man_Special_06_Skin", // 1
				"Prefabs/Characters/Male/Special/Ninja/Man_Special_06_Top", // 2
				"Prefabs/Characters/Male/Special/Ninja/Ninja_Shoes", // 3
				"Prefabs/Characters/Male/Special/Ninja/Ninja_Skin", // 4
				"Prefabs/Characters/Male/Special/Ninja/Ninja_Top", // 5
				"Prefabs/Characters/Male/Special/Ninja/Ninja_Trousers", // 6
		};

		/// <summary>
		/// Holds five paths from the PhysMaterials folder: the ball at 0, the flipper at 1, low and
		/// mid bounce at 2 and 3, and the plateau entry at 4. They live under Prefabs/Games,
		/// separate from the pinball render materials under Material/Pinball.
		/// </summary>
		public string[] Prefabs_Games_PhysMaterialsArray = {
				"Prefabs/Games/PhysMaterials/Pinball_Ball", // 0
				"Prefabs/Games/PhysMaterials/Pinball_Flipper", // 1
				"Prefabs/Games/PhysMaterials/Pinball_Low_Bounce", // 2
				"Prefabs/Games/PhysMaterials/Pinball_Mid_Bounce", // 3
				"Prefabs/Games/PhysMaterials/Pinball_Pinball_Plateau", // 4
		};

		/// <summary>
		/// Holds a single path, blackjack_lines, at index 0.
		/// </summary>
		public string[] Prefabs_GameUI_BlackjackArray = {
				"Prefabs/GameUI/Blackjack/blackjack_lines", // 0
		};

		/// <summary>
		/// Holds only the two card backs, back1 at 0 and back2 at 1. The card faces live in the
		/// four suit arrays below.
		/// </summary>
		public string[] Prefabs_GameUI_Cards2DArray = {
				"Prefabs/GameUI/Cards2D/back1", // 0
				"Prefabs/GameUI/Cards2D/back2", // 1
		};

		/// <summary>
		/// Holds 20 lotto paths sorted as text, not by number. Lotto_1 is at 0, Lotto_10 to
		/// Lotto_19 at 1 to 10, Lotto_2 at 11, Lotto_20 at 12 and Lotto_3 to Lotto_9 at 13 to 19.
		/// For a number n, the index is 0 when n is 1, n - 9 for 10 to 19, 11 for 2, 12 for 20 and
		/// n + 10 for 3 to 9, so Lotto_7 is at 17.
		/// </summary>
		public string[] Prefabs_GameUI_LottoArray = {
				"Prefabs/GameUI/Lotto/Lotto_1", // 0
				"Prefabs/GameUI/Lotto/Lotto_10", // 1
				"Prefabs/GameUI/Lotto/Lotto_11", // 2
				"Prefabs/GameUI/Lotto/Lotto_12", // 3
				"Prefabs/GameUI/Lotto/Lotto_13", // 4
				"Prefabs/GameUI/Lotto/Lotto_14", // 5
				"Prefabs/GameUI/Lotto/Lotto_15", // 6
				"Prefabs/GameUI/Lotto/Lotto_16", // 7
				"Prefabs/GameUI/Lotto/Lotto_17", // 8
				"Prefabs/GameUI/Lotto/Lotto_18", // 9
				"Prefabs/GameUI/Lotto/Lotto_19", // 10
				"Prefabs/GameUI/Lotto/Lotto_2", // 11
				"Prefabs/GameUI/Lotto/Lotto_20", // 12
				"Prefabs/GameUI/Lotto/Lotto_3", // 13
				"Prefabs/GameUI/Lotto/Lotto_4", // 14
				"Prefabs/GameUI/Lotto/Lotto_5", // 15
				"Prefabs/GameUI/Lotto/Lotto_6", // 16
				"Prefabs/GameUI/Lotto/Lotto_7", // 17
				"Prefabs/GameUI/Lotto/Lotto_8", // 18
				"Prefabs/GameUI/Lotto/Lotto_9", // 19
		};

		/// <summary>
		/// Holds eight pachinko ball paths ordered as text. Their suffixes run 1, 100, 1000, 10000,
		/// 50, 500, 5000, 50000, so pin_ball_100 is at 1 and pin_ball_50 at 4. The size of the
		/// number in a name says nothing about its index.
		/// </summary>
		public string[] Prefabs_GameUI_PachinkoArray = {
				"Prefabs/GameUI/Pachinko/pin_ball_1", // 0
				"Prefabs/GameUI/Pachinko/pin_ball_100", // 1
				"Prefabs/GameUI/Pachinko/pin_ball_1000", // 2
				"Prefabs/GameUI/Pachinko/pin_ball_10000", // 3
				"Prefabs/GameUI/Pachinko/pin_ball_50", // 4
				"Prefabs/GameUI/Pachinko/pin_ball_500", // 5
				"Prefabs/GameUI/Pachinko/pin_ball_5000", // 6
				"Prefabs/GameUI/Pachinko/pin_ball_50000", // 7
		};

		/// <summary>
		/// Holds thirteen clubs faces, c1 to c13, ordered as text. For rank r, the index is 0 when
		/// r is 1, r - 9 for 10 to 13 and r + 3 for 2 to 9, so c12 is at 3 and c7 at 10. The
		/// diamonds, hearts and spades arrays use the same layout, so one rank index serves all
		/// four suits.
		/// </summary>
		public string[] Prefabs_GameUI_Cards2D_ClubsArray = {
				"Prefabs/GameUI/Cards2D/Clubs/c1", // 0
				"Prefabs/GameUI/Cards2D/Clubs/c10", // 1
				"Prefabs/GameUI/Cards2D/Clubs/c11", // 2
				"Prefabs/GameUI/Cards2D/Clubs/c12", // 3
				"Prefabs/GameUI/Cards2D/Clubs/c13", // 4
				"Prefabs/GameUI/Cards2D/Clubs/c2", // 5
				"Prefabs/GameUI/Cards2D/Clubs/c3", // 6
				"Prefabs/GameUI/Cards2D/Clubs/c4", // 7
				"Prefabs/GameUI/Cards2D/Clubs/c5", // 8
				"Prefabs/GameUI/Cards2D/Clubs/c6", // 9
				"Prefabs/GameUI/Cards2D/Clubs/c7", // 10
				"Prefabs/GameUI/Cards2D/Clubs/c8", // 11
				"Prefabs/GameUI/Cards2D/Clubs/c9", // 12
		};

		/// <summary>
		/// Holds the diamonds faces d1 to d13 in the clubs layout: d1 at 0, d10 to d13 at 1 to 4
		/// and d2 to d9 at 5 to 12. So d10 and c10 share index 1.
		/// </summary>
		public string[] Prefabs_GameUI_Cards2D_DiamondsArray = {
				"Prefabs/GameUI/Cards2D/Diamonds/d1", // 0
				"Prefabs/GameUI/Cards2D/Diamonds/d10", // 1
				"Prefabs/GameUI/Cards2D/Diamonds/d11", // 2
				"Prefabs/GameUI/Cards2D/Diamonds/d12", // 3
				"Prefabs/GameUI/Cards2D/Diamonds/d13", // 4
				"Prefabs/GameUI/Cards2D/Diamonds/d2", // 5
				"Prefabs/GameUI/Cards2D/Diamonds/d3", // 6
				"Prefabs/GameUI/Cards2D/Diamonds/d4", // 7
				"Prefabs/GameUI/Cards2D/Diamonds/d5", // 8
				"Prefabs/GameUI/Cards2D/Diamonds/d6", // 9
				"Prefabs/GameUI/Cards2D/Diamonds/d7", // 10
				"Prefabs/GameUI/Cards2D/Diamonds/d8", // 11
				"Prefabs/GameUI/Cards2D/Diamonds/d9", // 12
		};

		/// <summary>
		/// Holds the hearts faces h1 to h13 in the shared suit order. h13 is at 4 and h2 at 5, the
		/// same places as c13 and c2.
		/// </summary>
		public string[] Prefabs_GameUI_Cards2D_HeartsArray = {
				"Prefabs/GameUI/Cards2D/Hearts/h1", // 0
				"Prefabs/GameUI/Cards2D/Hearts/h10", // 1
				"Prefabs/GameUI/Cards2D/Hearts/h11", // 2
				"Prefabs/GameUI/Cards2D/Hearts/h12", // 3
				"Prefabs/GameUI/Cards2D/Hearts/h13", // 4
				"Prefabs/GameUI/Cards2D/Hearts/h2", // 5
				"Prefabs/GameUI/Cards2D/Hearts/h3", // 6
				"Prefabs/GameUI/Cards2D/Hearts/h4", // 7
				"Prefabs/GameUI/Cards2D/Hearts/h5", // 8
				"Prefabs/GameUI/Cards2D/Hearts/h6", // 9
				"Prefabs/GameUI/Cards2D/Hearts/h7", // 10
				"Prefabs/GameUI/Cards2D/Hearts/h8", // 11
				"Prefabs/GameUI/Cards2D/Hearts/h9", // 12
		};

		/// <summary>
		/// Holds the spades faces s1 to s13 in the shared suit order. s9, the last entry, is at 12,
		/// like c9, d9 and h9.
		/// </summary>
		public string[] Prefabs_GameUI_Cards2D_SpadesArray = {
				"Prefabs/GameUI/Cards2D/Spades/s1", // 0
				"Prefabs/GameUI/Cards2D/Spades/s10", // 1
				"Prefabs/GameUI/Cards2D/Spades/s11", // 2
				"Prefabs/GameUI/Cards2D/Spades/s12", // 3
				"Prefabs/GameUI/Cards2D/Spades/s13", // 4
				"Prefabs/GameUI/Cards2D/Spades/s2", // 5
				"Prefabs/GameUI/Cards2D/Spades/s3", // 6
				"Prefabs/GameUI/Cards2D/Spades/s4", // 7
				"Prefabs/GameUI/Cards2D/Spades/s5", // 8
				"Prefabs/GameUI/Cards2D/Spades/s6", // 9
				"Prefabs/GameUI/Cards2D/Spades/s7", // 10
				"Prefabs/GameUI/Cards2D/Spades/s8", // 11
				"Prefabs/GameUI/Cards2D/Spades/s9", // 12
		};

		/// <summary>
		/// Holds 20 coin texture paths ordered as text, not by value. coin1 is at 0, coin10 at 1,
		/// coin5 at 13 and coin75 at 19. Entries with letter suffixes fall among the digits, such
		/// as coin10m at 6 and coin1m at 9. coin5K at 18 has an upper-case K where the other
		/// entries use a lower-case k, and its path is only matched with that spelling.
		/// </summary>
		public string[] Textures_CoinsArray = {
				"Textures/Coins/coin1", // 0
				"Textures/Coins/coin10", // 1
				"Textures/Coins/coin100", // 2
				"Textures/Coins/coin1000", // 3
				"Textures/Coins/coin100k", // 4
				"Textures/Coins/coin10k", // 5
				"Textures/Coins/coin10m", // 6
				"Textures/Coins/coin15", // 7
				"Textures/Coins/coin150", // 8
				"Textures/Coins/coin1m", // 9
				"Textures/Coins/coin20", // 10
				"Textures/Coins/coin200", // 11
				"Textures/Coins/coin25", // 12
				"Textures/Coins/coin5", // 13
				"Textures/Coins/coin50", // 14
				"Textures/Coins/coin500", // 15
				"Textures/Coins/coin500k", // 16
				"Textures/Coins/coin50k", // 17
				"Textures/Coins/coin5K", // 18
				"Textures/Coins/coin75", // 19
		};

		/// <summary>
		/// Holds 21 wall pattern paths. WallPatterns_01 to _06 are at 0 to 5. Variants 07 to 10
		/// come in colours, at 6 to 19: seven for 07, two each for 08 and 09, and three for 10. The
		/// Christmas entry is at 20. The same variants appear as "pattern" names in
		/// Textures_UIArray but in a different order, so an index here cannot be carried over
		/// there.
		/// </summary>
		public string[] Textures_PatternsArray = {
				"Textures/Patterns/WallPatterns_01", // 0
				"Textures/Patterns/WallPatterns_02", // 1
				"Textures/Patterns/WallPatterns_03", // 2
				"Textures/Patterns/WallPatterns_04", // 3
				"Textures/Patterns/WallPatterns_05", // 4
				"Textures/Patterns/WallPatterns_06", // 5
				"Textures/Patterns/WallPatterns_07_Blue", // 6
				"Textures/Patterns/WallPatterns_07_Cyan", // 7
				"Textures/Patterns/WallPatterns_07_Green", // 8
				"Textures/Patterns/WallPatterns_07_Grey", // 9
				"Textures/Patterns/WallPatterns_07_Orange", // 10
				"Textures/Patterns/WallPatterns_07_Purple", // 11
				"Textures/Patterns/WallPatterns_07_Red", // 12
				"Textures/Patterns/WallPatterns_08_Grey", // 13
				"Textures/Patterns/WallPatterns_08_Purple", // 14
				"Textures/Patterns/WallPatterns_09_Blue", // 15
				"Textures/Patterns/WallPatterns_09_Orange", // 16
				"Textures/Patterns/WallPatterns_10_Green", // 17
				"Textures/Patterns/WallPatterns_10_Orange", // 18
				"Textures/Patterns/WallPatterns_10_Pink", // 19
				"Textures/Patterns/WallPatterns_Themed_Christmas_01", // 20
		};

		/// <summary>
		/// Holds two reward textures, Money at 0 and Scratch at 1.
		/// </summary>
		public string[] Textures_RewardsArray = {
				"Textures/Rewards/Money", // 0
				"Textures/Rewards/Scratch", // 1
		};

		/// <summary>
		/// Takes its paths from the Shop Icons folder, whose name contains a space that the array
		/// name turns into an underscore. Upper and lower case are mixed, as candlestick_01 at 27
		/// next to Candlestick_02 at 28 shows, so every path must be used as spelled. The carpets
		/// form a regular block of six sizes (1X2, 1X4, 2X2, 2X3, 2X4, 3X3) times six colours
		/// (Blue, Cyan, Green, Purple, Red, Yellow). Counting both from 0, a carpet is at 30 + 6 *
		/// size + colour, so Carpet_2X3_01_Red is at 30 + 18 + 4 = 52. Other families vary in
		/// colour count (Stool_01 has eight, Stool_00 seven), so no such formula covers them.
		/// </summary>
		public string[] Textures_Shop_IconsArray = {
				"Textures/Shop Icons/Ace_of_spades_key", // 0
				"Textures/Shop Icons/Armchair_Beige", // 1
				"Textures/Shop Icons/Armchair_Blue", // 2
				"Textures/Shop Icons/Armchair_Cyan", // 3
				"Textures/Shop Icons/Armchair_Green", // 4
				"Textures/Shop Icons/Armchair_Lux-Green", // 5
				"Textures/Shop Icons/Armchair_Magenta", // 6
				"Textures/Shop Icons/Armchair_Orange", // 7
				"Textures/Shop Icons/Armchair_Red", // 8
				"Textures/Shop Icons/Baccarat_01", // 9
				"Textures/Shop Icons/Baccarat_02", // 10
				"Textures/Shop Icons/Baccarat_03", // 11
				"Textures/Shop Icons/Bar_01", // 12
				"Textures/Shop Icons/Bar_02", // 13
				"Textures/Shop Icons/Bar_03", // 14
				"Textures/Shop Icons/Bar_04", // 15
				"Textures/Shop Icons/Bar_05", // 16
				"Textures/Shop Icons/Bingo_game_01", // 17
				"Textures/Shop Icons/Bingo_game_02", // 18
				"Textures/Shop Icons/Bingo_Game_03", // 19
				"Textures/Shop Icons/Bin_01", // 20
				"Textures/Shop Icons/Blackjack_01", // 21
				"Textures/Shop Icons/Blackjack_02", // 22
				"Textures/Shop Icons/Blackjack_03", // 23
				"Textures/Shop Icons/BuffetTable_Big_01", // 24
				"Textures/Shop Icons/BuffetTable_big_02", // 25
				"Textures/Shop Icons/BuffetTable_Swan", // 26
				"Textures/Shop Icons/candlestick_01", // 27
				"Textures/Shop Icons/Candlestick_02", // 28
				"Textures/Shop Icons/CandyCane", // 29
				"Textures/Shop Icons/Carpet_1X2_01_Blue", // 30
				"Textures/Shop Icons/Carpet_1X2_01_Cyan", // 31
				"Textures/Shop Icons/Carpet_1X2_01_Green", // 32
				"Textures/Shop Icons/Carpet_1X2_01_Purple", // 33
				"Textures/Shop Icons/Carpet_1X2_01_Red", // 34
				"Textures/Shop Icons/Carpet_1X2_01_Yellow", // 35
				"Textures/Shop Icons/Carpet_1X4_01_Blue", // 36
				"Textures/Shop Icons/Carpet_1X4_01_Cyan", // 37
				"Textures/Shop Icons/Carpet_1X4_01_Green", // 38
				"Textures/Shop Icons/Carpet_1X4_01_Purple", // 39
				"Textures/Shop Icons/Carpet_1X4_01_Red", // 40
				"Textures/Shop Icons/Carpet_1X4_01_Yellow", // 41
				"Textures/Shop Icons/Carpet_2X2_01_Blue", // 42
				"Textures/Shop Icons/Carpet_2X2_01_Cyan", // 43
				"Textures/Shop Icons/Carpet_2X2_01_Green", // 44
				"Textures/Shop Icons/Carpet_2X2_01_Purple", // 45
				"Textures/Shop Icons/Carpet_2X2_01_Red", // 46
				"Textures/Shop Icons/Carpet_2X2_01_Yellow", // 47
				"Textures/Shop Icons/Carpet_2X3_01_Blue", // 48
				"Textures/Shop Icons/Carpet_2X3_01_Cyan", // 49
				"Textures/Shop Icons/Carpet_2X3_01_Green", // 50
				"Textures/Shop Icons/Carpet_2X3_01_Purple", // 51
				"Textures/Shop Icons/Carpet_2X3_01_Red", // 52
				"Textures/Shop Icons/Carpet_2X3_01_Yellow", // 53
				"Textures/Shop Icons/Carpet_2X4_01_Blue", // 54
				"Textures/Shop Icons/Carpet_2X4_01_Cyan", // 55
				"Textures/Shop Icons/Carpet_2X4_01_Green", // 56
				"Textures/Shop Icons/Carpet_2X4_01_Purple", // 57
				"Textures/Shop Icons/Carpet_2X4_01_Red", // 58
				"Textures/Shop Icons/Carpet_2X4_01_Yellow", // 59
				"Textures/Shop Icons/Carpet_3X3_01_Blue", // 60
				"Textures/Shop Icons/Carpet_3X3_01_Cyan", // 61
				"Textures/Shop Icons/Carpet_3X3_01_Green", // 62
				"Textures/Shop Icons/Carpet_3X3_01_Purple", // 63
				"Textures/Shop Icons/Carpet_3X3_01_Red", // 64
				"Textures/Shop Icons/Carpet_3X3_01_Yellow", // 65
				"Textures/Shop Icons/Cashier", // 66
				"Textures/Shop Icons/Chair_01_Beige", // 67
				"Textures/Shop Icons/Chair_01_Blue", // 68
				"Textures/Shop Icons/Chair_01_Cyan", // 69
				"Textures/Shop Icons/Chair_01_Green", // 70
				"Textures/Shop Icons/Chair_01_Magenta", // 71
				"Textures/Shop Icons/Chair_01_Orange", // 72
				"Textures/Shop Icons/Chair_01_Red", // 73
				"Textures/Shop Icons/Chair_02_Beige", // 74
				"Textures/Shop Icons/Chair_02_Blue", // 75
				"Textures/Shop Icons/Chair_02_Cyan", // 76
				"Textures/Shop Icons/Chair_02_Green", // 77
				"Textures/Shop Icons/Chair_02_Magenta", // 78
				"Textures/Shop Icons/Chair_02_Orange", // 79
				"Textures/Shop Icons/Chair_02_Purple", // 80
				"Textures/Shop Icons/Chair_02_Red", // 81
				"Textures/Shop Icons/Chair_03_Beige", // 82
				"Textures/Shop Icons/Chair_03_Blue", // 83
				"Textures/Shop Icons/Chair_03_Cyan", // 84
				"Textures/Shop Icons/Chair_03_Green", // 85
				"Textures/Shop Icons/Chair_03_Magenta", // 86
				"Textures/Shop Icons/Chair_03_Orange", // 87
				"Textures/Shop Icons/Chair_03_Red", // 88
				"Textures/Shop Icons/Chocolate_Fountain_01", // 89
				"Textures/Shop Icons/ChristmasTree", // 90
				"Textures/Shop Icons/ClawMachine_Orange", // 91
				"Textures/Shop Icons/ClawMachine_Purple", // 92
				"Textures/Shop Icons/ClawMachine_Red", // 93
				"Textures/Shop Icons/Coffee_Table_01", // 94
				"Textures/Shop Icons/Coffee_Table_02", // 95
				"Textures/Shop Icons/column_03", // 96
				"Textures/Shop Icons/column_04", // 97
				"Textures/Shop Icons/column_05", // 98
				"Textures/Shop Icons/column_06", // 99
				"Textures/Shop Icons/column_07", // 100
				"Textures/Shop Icons/Craps_01", // 101
				"Textures/Shop Icons/Craps_02", // 102
				"Textures/Shop Icons/Craps_03", // 103
				"Textures/Shop Icons/Cupcake_Table_01", // 104
				"Textures/Shop Icons/Door_01", // 105
				"Textures/Shop Icons/Door_02", // 106
				"Textures/Shop Icons/Door_03", // 107
				"Textures/Shop Icons/Door_04", // 108
				"Textures/Shop Icons/Door_05", // 109
				"Textures/Shop Icons/Fantasy_football_01", // 110
				"Textures/Shop Icons/Fantasy_football_02", // 111
				"Textures/Shop Icons/Fantasy_football_03", // 112
				"Textures/Shop Icons/Fountain_01", // 113
				"Textures/Shop Icons/fountain_02", // 114
				"Textures/Shop Icons/Game_Box_01", // 115
				"Textures/Shop Icons/Game_Box_02", // 116
				"Textures/Shop Icons/Game_Box_03", // 117
				"Textures/Shop Icons/Glass_Bar_02", // 118
				"Textures/Shop Icons/Globe_01", // 119
				"Textures/Shop Icons/Golden_Bar", // 120
				"Textures/Shop Icons/HandDryer_01", // 121
				"Textures/Shop Icons/Keno_Table_01", // 122
				"Textures/Shop Icons/Keno_Table_02", // 123
				"Textures/Shop Icons/Keno_Table_03", // 124
				"Textures/Shop Icons/Lamp_01", // 125
				"Textures/Shop Icons/Lamp_02_Beige", // 126
				"Textures/Shop Icons/Lamp_02_Blue", // 127
				"Textures/Shop Icons/Lamp_02_Cyan", // 128
				"Textures/Shop Icons/Lamp_02_Green", // 129
				"Textures/Shop Icons/Lamp_02_Magenta", // 130
				"Textures/Shop Icons/Lamp_02_Orange", // 131
				"Textures/Shop Icons/Lamp_02_Red", // 132
				"Textures/Shop Icons/Lamp_03_Beige", // 133
				"Textures/Shop Icons/Lamp_03_Blue", // 134
				"Textures/Shop Icons/Lamp_03_Cyan", // 135
				"Textures/Shop Icons/Lamp_03_Green", // 136
				"Textures/Shop Icons/Lamp_03_Magenta", // 137
				"Textures/Shop Icons/Lamp_03_Orange", // 138
				"Textures/Shop Icons/Lamp_03_Red", // 139
				"Textures/Shop Icons/Lamp_04_Blue", // 140
				"Textures/Shop Icons/Lamp_04_Cyan", // 141
				"Textures/Shop Icons/Lamp_04_Green", // 142
				"Textures/Shop Icons/Lamp_04_Magenta", // 143
				"Textures/Shop Icons/Lamp_04_Purple", // 144
				"Textures/Shop Icons/Lamp_04_Red", // 145
				"Textures/Shop Icons/Lamp_05_Blue", // 146
				"Textures/Shop Icons/Lamp_05_Cyan", // 147
				"Textures/Shop Icons/Lamp_05_Green", // 148
				"Textures/Shop Icons/Lamp_05_Magenta", // 149
				"Textures/Shop Icons/Lamp_05_Orange", // 150
				"Textures/Shop Icons/Lamp_05_Purple", // 151
				"Textures/Shop Icons/Lamp_05_Red", // 152
				"Textures/Shop Icons/Lamp_06_Cyan", // 153
				"Textures/Shop Icons/Lamp_06_Green", // 154
				"Textures/Shop Icons/Lamp_06_Yellow", // 155
				"Textures/Shop Icons/Lotto_01", // 156
				"Textures/Shop Icons/Lotto_02", // 157
				"Textures/Shop Icons/Lotto_03", // 158
				"Textures/Shop Icons/Lucky_Bet_01", // 159
				"Textures/Shop Icons/Lucky_Bet_02_Blue", // 160
				"Textures/Shop Icons/Lucky_Bet_02_Cyan", // 161
				"Textures/Shop Icons/Lucky_Bet_02_Green", // 162
				"Textures/Shop Icons/Luxury_Bar", // 163
				"Textures/Shop Icons/Menu_Board_01", // 164
				"Textures/Shop Icons/Mirror_01", // 165
				"Textures/Shop Icons/Pachinko_01_Blue", // 166
				"Textures/Shop Icons/Pachinko_01_Magenta", // 167
				"Textures/Shop Icons/Pachinko_01_Orange", // 168
				"Textures/Shop Icons/Pachinko_02", // 169
				"Textures/Shop Icons/Pachinko_03", // 170
				"Textures/Shop Icons/Pai_gow_poker_01", // 171
				"Textures/Shop Icons/Pai_gow_poker_02", // 172
				"Textures/Shop Icons/Pai_gow_poker_03", // 173
				"Textures/Shop Icons/Pillar", // 174
				"Textures/Shop Icons/Pinball_01", // 175
				"Textures/Shop Icons/Pinball_02", // 176
				"Textures/Shop Icons/Pinball_03", // 177
				"Textures/Shop Icons/Pinball_04", // 178
				"Textures/Shop Icons/PlantA", // 179
				"Textures/Shop Icons/Plant_02", // 180
				"Textures/Shop Icons/Plant_03", // 181
				"Textures/Shop Icons/Plant_04", // 182
				"Textures/Shop Icons/Plant_05", // 183
				"Textures/Shop Icons/Plant_06", // 184
				"Textures/Shop Icons/Plant_07", // 185
				"Textures/Shop Icons/Plant_08", // 186
				"Textures/Shop Icons/Plant_09", // 187
				"Textures/Shop Icons/Plant_10", // 188
				"Textures/Shop Icons/Plant_11", // 189
				"Textures/Shop Icons/plate_01", // 190
				"Textures/Shop Icons/plate_02", // 191
				"Textures/Shop Icons/Poker_01", // 192
				"Textures/Shop Icons/Poker_02", // 193
				"Textures/Shop Icons/Poker_03", // 194
				"Textures/Shop Icons/Poker_Round_01_Blue", // 195
				"Textures/Shop Icons/Poker_Round_01_Purple", // 196
				"Textures/Shop Icons/ReceptionStand_01", // 197
				"Textures/Shop Icons/RelaxArmchair_Blue", // 198
				"Textures/Shop Icons/RelaxArmchair_Brown", // 199
				"Textures/Shop Icons/RelaxArmchair_Lux-Red", // 200
				"Textures/Shop Icons/Resize_Arrow", // 201
				"Textures/Shop Icons/RouletteTable_01_Cyan", // 202
				"Textures/Shop Icons/RouletteTable_01_Green", // 203
				"Textures/Shop Icons/RouletteTable_01_Red", // 204
				"Textures/Shop Icons/RouletteTable_02", // 205
				"Textures/Shop Icons/RouletteTable_03", // 206
				"Textures/Shop Icons/SantaSleigh", // 207
				"Textures/Shop Icons/SantaStatue", // 208
				"Textures/Shop Icons/Snowglobe", // 209
				"Textures/Shop Icons/Sofa-Z_01_Beige", // 210
				"Textures/Shop Icons/Sofa-Z_01_Blue", // 211
				"Textures/Shop Icons/Sofa-Z_01_Cyan", // 212
				"Textures/Shop Icons/Sofa-Z_01_Green", // 213
				"Textures/Shop Icons/Sofa-Z_01_Magenta", // 214
				"Textures/Shop Icons/Sofa-Z_01_Orange", // 215
				"Textures/Shop Icons/Sofa-Z_01_Red", // 216
				"Textures/Shop Icons/Sofa_4seat_Beige", // 217
				"Textures/Shop Icons/Sofa_4seat_Blue", // 218
				"Textures/Shop Icons/Sofa_4seat_Cyan", // 219
				"Textures/Shop Icons/Sofa_4seat_Green", // 220
				"Textures/Shop Icons/Sofa_4seat_Lux-Purple", // 221
				"Textures/Shop Icons/Sofa_4seat_Magenta", // 222
				"Textures/Shop Icons/Sofa_4seat_Orange", // 223
				"Textures/Shop Icons/Sofa_4seat_Red", // 224
				"Textures/Shop Icons/Sofa_Arch_01_Beige", // 225
				"Textures/Shop Icons/Sofa_Arch_01_Blue", // 226
				"Textures/Shop Icons/Sofa_Arch_01_Cyan", // 227
				"Textures/Shop Icons/Sofa_Arch_01_Green", // 228
				"Textures/Shop Icons/Sofa_Arch_01_Magenta", // 229
				"Textures/Shop Icons/Sofa_Arch_01_Orange", // 230
				"Textures/Shop Icons/Sofa_Arch_01_Red", // 231
				"Textures/Shop Icons/Sofa_Corner_01_Beige", // 232
				"Textures/Shop Icons/Sofa_Corner_01_Blue", // 233
				"Textures/Shop Icons/Sofa_Corner_01_Cyan", // 234
				"Textures/Shop Icons/Sofa_Corner_01_Green", // 235
				"Textures/Shop Icons/Sofa_Corner_01_Magenta", // 236
				"Textures/Shop Icons/Sofa_Corner_01_Orange", // 237
				"Textures/Shop Icons/Sofa_Corner_01_Red", // 238
				"Textures/Shop Icons/Statue_Buddha_01_Gold", // 239
				"Textures/Shop Icons/Statue_Buddha_01_Porcelain", // 240
				"Textures/Shop Icons/Statue_Dices_01", // 241
				"Textures/Shop Icons/Statue_Dragon_01_Gold", // 242
				"Textures/Shop Icons/Statue_Dragon_01_Green", // 243
				"Textures/Shop Icons/Stool_00_Beige", // 244
				"Textures/Shop Icons/Stool_00_Blue", // 245
				"Textures/Shop Icons/Stool_00_Cyan", // 246
				"Textures/Shop Icons/Stool_00_Green", // 247
				"Textures/Shop Icons/Stool_00_Magenta", // 248
				"Textures/Shop Icons/Stool_00_Orange", // 249
				"Textures/Shop Icons/Stool_00_Red", // 250
				"Textures/Shop Icons/Stool_01_Beige", // 251
				"Textures/Shop Icons/Stool_01_Blue", // 252
				"Textures/Shop Icons/Stool_01_Cyan", // 253
				"Textures/Shop Icons/Stool_01_Green", // 254
				"Textures/Shop Icons/Stool_01_Magenta", // 255
				"Textures/Shop Icons/Stool_01_Orange", // 256
				"Textures/Shop Icons/Stool_01_Purple", // 257
				"Textures/Shop Icons/Stool_01_Red", // 258
				"Textures/Shop Icons/Stool_02_Beige", // 259
				"Textures/Shop Icons/Stool_02_Blue", // 260
				"Textures/Shop Icons/Stool_02_Cyan", // 261
				"Textures/Shop Icons/Stool_02_Green", // 262
				"Textures/Shop Icons/Stool_02_Magenta", // 263
				"Textures/Shop Icons/Stool_02_Orange", // 264
				"Textures/Shop Icons/Stool_02_Red", // 265
				"Textures/Shop Icons/Stool_03_Beige", // 266
				"Textures/Shop Icons/Stool_03_Blue", // 267
				"Textures/Shop Icons/Stool_03_Cyan", // 268
				"Textures/Shop Icons/Stool_03_Green", // 269
				"Textures/Shop Icons/Stool_03_Magenta", // 270
				"Textures/Shop Icons/Stool_03_Orange", // 271
				"Textures/Shop Icons/Stool_03_Red", // 272
				"Textures/Shop Icons/Stool_04_Beige", // 273
				"Textures/Shop Icons/Stool_04_Blue", // 274
				"Textures/Shop Icons/Stool_04_Cyan", // 275
				"Textures/Shop Icons/Stool_04_Green", // 276
				"Textures/Shop Icons/Stool_04_Magenta", // 277
				"Textures/Shop Icons/Stool_04_Orange", // 278
				"Textures/Shop Icons/Stool_04_Red", // 279
				"Textures/Shop Icons/Stool_05_Beige", // 280
				"Textures/Shop Icons/Stool_05_Blue", // 281
				"Textures/Shop Icons/Stool_05_Cyan", // 282
				"Textures/Shop Icons/Stool_05_Green", // 283
				"Textures/Shop Icons/Stool_05_Magenta", // 284
				"Textures/Shop Icons/Stool_05_Orange", // 285
				"Textures/Shop Icons/Stool_05_Red", // 286
				"Textures/Shop Icons/Stool_06_Beige", // 287
				"Textures/Shop Icons/Stool_06_Blue", // 288
				"Textures/Shop Icons/Stool_06_Cyan", // 289
				"Textures/Shop Icons/Stool_06_Green", // 290
				"Textures/Shop Icons/Stool_06_Magenta", // 291
				"Textures/Shop Icons/Stool_06_Orange", // 292
				"Textures/Shop Icons/Stool_06_Red", // 293
				"Textures/Shop Icons/Stool_07_BlueOrange", // 294
				"Textures/Shop Icons/Stool_07_CyanRed", // 295
				"Textures/Shop Icons/Stool_07_PurpleGreen", // 296
				"Textures/Shop Icons/table_03", // 297
				"Textures/Shop Icons/Table_03_combo_A", // 298
				"Textures/Shop Icons/Table_03_combo_B", // 299
				"Textures/Shop Icons/Table_03_combo_C", // 300
				"Textures/Shop Icons/Table_03_combo_D", // 301
				"Textures/Shop Icons/table_04", // 302
				"Textures/Shop Icons/Table_04_combo_A", // 303
				"Textures/Shop Icons/Table_04_combo_B", // 304
				"Textures/Shop Icons/Table_04_combo_C", // 305
				"Textures/Shop Icons/Table_04_combo_D", // 306
				"Textures/Shop Icons/Table_05", // 307
				"Textures/Shop Icons/Table_05_Combo_A", // 308
				"Textures/Shop Icons/Table_05_Combo_B", // 309
				"Textures/Shop Icons/Table_glass_02", // 310
				"Textures/Shop Icons/tank_01", // 311
				"Textures/Shop Icons/Tichu_table_01", // 312
				"Textures/Shop Icons/Tichu_table_02", // 313
				"Textures/Shop Icons/Tichu_table_03", // 314
				"Textures/Shop Icons/TowelBasket_01_Cyan", // 315
				"Textures/Shop Icons/TowelBasket_01_Red", // 316
				"Textures/Shop Icons/TowelBasket_02_Cyan", // 317
				"Textures/Shop Icons/TowelBasket_02_Red", // 318
				"Textures/Shop Icons/Trophies_Box_01", // 319
				"Textures/Shop Icons/vault_01", // 320
				"Textures/Shop Icons/vault_02", // 321
				"Textures/Shop Icons/vault_03", // 322
				"Textures/Shop Icons/vending_machine_01", // 323
				"Textures/Shop Icons/vending_machine_02", // 324
				"Textures/Shop Icons/wall_Thick", // 325
				"Textures/Shop Icons/Wardrobe_01_Beige", // 326
				"Textures/Shop Icons/Wardrobe_01_Blue", // 327
				"Textures/Shop Icons/Wardrobe_01_Cyan", // 328
				"Textures/Shop Icons/Wardrobe_01_Green", // 329
				"Textures/Shop Icons/Wardrobe_01_Magenta", // 330
				"Textures/Shop Icons/Wardrobe_01_Orange", // 331
				"Textures/Shop Icons/Wardrobe_01_Red", // 332
				"Textures/Shop Icons/Wardrobe_02", // 333
				"Textures/Shop Icons/Washbasin_01_Blue", // 334
				"Textures/Shop Icons/Washbasin_01_Magenta", // 335
				"Textures/Shop Icons/WC_01_Blue", // 336
				"Textures/Shop Icons/WC_01_Magenta", // 337
				"Textures/Shop Icons/WoF_01", // 338
				"Textures/Shop Icons/WoF_02", // 339
				"Textures/Shop Icons/WoF_03", // 340
				"Textures/Shop Icons/YahtzeeTable_01", // 341
				"Textures/Shop Icons/YahtzeeTable_02", // 342
				"Textures/Shop Icons/YahtzeeTable_03", // 343
		};

		/// <summary>
		/// Holds 64 UI texture paths in three groups. FloorPattern_01 to _41 are at 0 to 40, so
		/// pattern n is at n - 1. FloorPattern_Christmas_01 is at 41 and GridUpgrade at 42.
		/// Lower-case "pattern" names with spaces fill 43 to 63. In that last group "pattern 10
		/// green" comes right after "pattern 1", so "pattern 2" is at 47, not 44. WallPatterns_02
		/// sits at 1 in Textures_PatternsArray, so the offset between the two arrays changes from
		/// entry to entry.
		/// </summary>
		public string[] Textures_UIArray = {
				"Textures/UI/FloorPattern_01", // 0
				"Textures/UI/FloorPattern_02", // 1
				"Textures/UI/FloorPattern_03", // 2
				"Textures/UI/FloorPattern_04", // 3
				"Textures/UI/FloorPattern_05", // 4
				"Textures/UI/FloorPattern_06", // 5
				"Textures/UI/FloorPattern_07", // 6
				"Textures/UI/FloorPattern_08", // 7
				"Textures/UI/FloorPattern_09", // 8
				"Textures/UI/FloorPattern_10", // 9
				"Textures/UI/FloorPattern_11", // 10
				"Textures/UI/FloorPattern_12", // 11
				"Textures/UI/FloorPattern_13", // 12
				"Textures/UI/FloorPattern_14", // 13
				"Textures/UI/FloorPattern_15", // 14
				"Textures/UI/FloorPattern_16", // 15
				"Textures/UI/FloorPattern_17", // 16
				"Textures/UI/FloorPattern_18", // 17
				"Textures/UI/FloorPattern_19", // 18
				"Textures/UI/FloorPattern_20", // 19
				"Textures/UI/FloorPattern_21", // 20
				"Textures/UI/FloorPattern_22", // 21
				"Textures/UI/FloorPattern_23", // 22
				"Textures/UI/FloorPattern_24", // 23
				"Textures/UI/FloorPattern_25", // 24
				"Textures/UI/FloorPattern_26", // 25
				"Textures/UI/FloorPattern_27", // 26
				"Textures/UI/FloorPattern_28", // 27
				"Textures/UI/FloorPattern_29", // 28
				"Textures/UI/FloorPattern_30", // 29
				"Textures/UI/FloorPattern_31", // 30
				"Textures/UI/FloorPattern_32", // 31
				"Textures/UI/FloorPattern_33", // 32
				"Textures/UI/FloorPattern_34", // 33
				"Textures/UI/FloorPattern_35", // 34
				"Textures/UI/FloorPattern_36", // 35
				"Textures/UI/FloorPattern_37", // 36
				"Textures/UI/FloorPattern_38", // 37
				"Textures/UI/FloorPattern_39", // 38
				"Textures/UI/FloorPattern_40", // 39
				"Textures/UI/FloorPattern_41", // 40
				"Textures/UI/FloorPattern_Christmas_01", // 41
				"Textures/UI/GridUpgrade", // 42
				"Textures/UI/pattern 1", // 43
				"Textures/UI/pattern 10 green", // 44
				"Textures/UI/pattern 10 orange", // 45
				"Textures/UI/pattern 10 pink", // 46
				"Textures/UI/pattern 2", // 47
				"Textures/UI/pattern 3", // 48
				"Textures/UI/pattern 4", // 49
				"Textures/UI/pattern 5", // 50
				"Textures/UI/pattern 6", // 51
				"Textures/UI/pattern 7 blue", // 52
				"Textures/UI/pattern 7 cyan", // 53
				"Textures/UI/pattern 7 green", // 54
				"Textures/UI/pattern 7 grey", // 55
				"Textures/UI/pattern 7 orange", // 56
				"Textures/UI/pattern 7 purple", // 57
				"Textures/UI/pattern 7 red", // 58
				"Textures/UI/pattern 8 grey", // 59
				"Textures/UI/pattern 8 purple", // 60
				"Textures/UI/pattern 9 blue", // 61
				"Textures/UI/pattern 9 orange", // 62
				"Textures/UI/pattern christmas 01", // 63
		};

		/// <summary>
		/// Holds 42 floor room paths: FloorRooms_n at n - 1 for n from 1 to 41, and the Christmas
		/// entry at 41. The numbers are zero-padded to two digits, so text order equals number
		/// order here, unlike in the Lotto and Roulette arrays. Indices 0 to 41 line up number for
		/// number with the FloorPattern entries at 0 to 41 of Textures_UIArray.
		/// </summary>
		public string[] Textures_Patterns_FloorRoomsPatternsArray = {
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_01", // 0
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_02", // 1
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_03", // 2
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_04", // 3
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_05", // 4
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_06", // 5
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_07", // 6
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_08", // 7
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_09", // 8
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_10", // 9
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_11", // 10
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_12", // 11
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_13", // 12
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_14", // 13
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_15", // 14
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_16", // 15
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_17", // 16
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_18", // 17
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_19", // 18
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_20", // 19
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_21", // 20
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_22", // 21
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_23", // 22
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_24", // 23
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_25", // 24
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_26", // 25
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_27", // 26
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_28", // 27
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_29", // 28
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_30", // 29
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_31", // 30
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_32", // 31
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_33", // 32
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_34", // 33
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_35", // 34
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_36", // 35
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_37", // 36
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_38", // 37
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_39", // 38
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_40", // 39
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_41", // 40
				"Textures/Patterns/FloorRoomsPatterns/FloorRooms_Themed_Christmas_01", // 41
		};

		/// <summary>
		/// Holds seven character UI paths: four emoticons at 0 to 3, then Female at 4, Male at 5
		/// and special at 6. Lower-case and capitalised names are interleaved, which puts the
		/// lower-case special after Male.
		/// </summary>
		public string[] Textures_UI_CharacterArray = {
				"Textures/UI/Character/emoticon_games", // 0
				"Textures/UI/Character/emoticon_happy", // 1
				"Textures/UI/Character/emoticon_sad", // 2
				"Textures/UI/Character/emoticon_sleepy", // 3
				"Textures/UI/Character/Female", // 4
				"Textures/UI/Character/Male", // 5
				"Textures/UI/Character/special", // 6
		};

		/// <summary>
		/// Holds 21 UI element paths, at 0 to 20. The circles are at 0 to 2, the thin rectangles at
		/// 10 and 11 and the squares at 12 to 18, with field, icon and progress textures in
		/// between. Entries are ordered by whole name, not by kind, so Star_Icon at 19 sits apart
		/// from Coin_Icon at 4 and Comfort_Icon at 5.
		/// </summary>
		public string[] Textures_UI_ElementsArray = {
				"Textures/UI/Elements/Circle_Greyscale", // 0
				"Textures/UI/Elements/Circle_Native", // 1
				"Textures/UI/Elements/Circle_Pressed", // 2
				"Textures/UI/Elements/Coin_Field", // 3
				"Textures/UI/Elements/Coin_Icon", // 4
				"Textures/UI/Elements/Comfort_Icon", // 5
				"Textures/UI/Elements/Gambler_Field", // 6
				"Textures/UI/Elements/Progress_Green", // 7
				"Textures/UI/Elements/Progress_Red", // 8
				"Textures/UI/Elements/Rank_Field", // 9
				"Textures/UI/Elements/Rectangle_Thin_Grey", // 10
				"Textures/UI/Elements/Rectangle_Thin_Native", // 11
				"Textures/UI/Elements/Square_Greyscale", // 12
				"Textures/UI/Elements/Square_Large_BG", // 13
				"Textures/UI/Elements/Square_Small_Decline", // 14
				"Textures/UI/Elements/Square_Small_Native", // 15
				"Textures/UI/Elements/Square_Small_Pressed", // 16
				"Textures/UI/Elements/Square_White", // 17
				"Textures/UI/Elements/Square_White_Frame", // 18
				"Textures/UI/Elements/Star_Icon", // 19
				"Textures/UI/Elements/TopBar_Stretch", // 20
		};

		/// <summary>
		/// Holds sixteen tutorial image paths, at 0 to 15, with capitalised and lower-case names
		/// mixed. ComfortImage is at 0 but tutorial_comfort at 10, and Tutorial_icon, with a
		/// capital T, sits at 12 among the lower-case tutorial_ entries. Each entry is identified
		/// only by its listed spelling.
		/// </summary>
		public string[] Textures_UI_TutorialArray = {
				"Textures/UI/Tutorial/ComfortImage", // 0
				"Textures/UI/Tutorial/GreenToolsButton", // 1
				"Textures/UI/Tutorial/PlusImage", // 2
				"Textures/UI/Tutorial/SlotsImage", // 3
				"Textures/UI/Tutorial/ToolImage", // 4
				"Textures/UI/Tutorial/tutorial_3", // 5
				"Textures/UI/Tutorial/tutorial_alerts", // 6
				"Textures/UI/Tutorial/tutorial_Arrange", // 7
				"Textures/UI/Tutorial/tutorial_arrange_comfort", // 8
				"Textures/UI/Tutorial/tutorial_Buttons", // 9
				"Textures/UI/Tutorial/tutorial_comfort", // 10
				"Textures/UI/Tutorial/tutorial_Fame", // 11
				"Textures/UI/Tutorial/Tutorial_icon", // 12
				"Textures/UI/Tutorial/tutorial_slot", // 13
				"Textures/UI/Tutorial/tutorial_slot_icon", // 14
				"Textures/UI/Tutorial/tutorial_V", // 15
		};

		/// <summary>
		/// Holds 22 icon paths, at 0 to 21. "Icon_Alerts 1" at 7 comes before "Icon_Alerts" at 8,
		/// the same pattern as GridFloor in MaterialArray. Two entries are named for the shop:
		/// Icon_Shop at 19 and plain Shop at 21. Some names contain spaces or mixed case, such as
		/// "FLAG 2" at 3 and cameraPERSp at 1.
		/// </summary>
		public string[] Textures_UI_Elements_IconsArray = {
				"Textures/UI/Elements/Icons/cameraORTH", // 0
				"Textures/UI/Elements/Icons/cameraPERSp", // 1
				"Textures/UI/Elements/Icons/exit", // 2
				"Textures/UI/Elements/Icons/FLAG 2", // 3
				"Textures/UI/Elements/Icons/GEAR", // 4
				"Textures/UI/Elements/Icons/i", // 5
				"Textures/UI/Elements/Icons/Icon_Ads", // 6
				"Textures/UI/Elements/Icons/Icon_Alerts 1", // 7
				"Textures/UI/Elements/Icons/Icon_Alerts", // 8
				"Textures/UI/Elements/Icons/Icon_Alert_Notification", // 9
				"Textures/UI/Elements/Icons/Icon_Alert_NotificationRed", // 10
				"Textures/UI/Elements/Icons/Icon_CasinoList", // 11
				"Textures/UI/Elements/Icons/Icon_Decorations", // 12
				"Textures/UI/Elements/Icons/Icon_Furniture", // 13
				"Textures/UI/Elements/Icons/Icon_Gambling", // 14
				"Textures/UI/Elements/Icons/Icon_GiftRewards", // 15
				"Textures/UI/Elements/Icons/Icon_NoBuff", // 16
				"Textures/UI/Elements/Icons/Icon_NPCOptions", // 17
				"Textures/UI/Elements/Icons/Icon_Settings", // 18
				"Textures/UI/Elements/Icons/Icon_Shop", // 19
				"Textures/UI/Elements/Icons/Icon_Themes", // 20
				"Textures/UI/Elements/Icons/Shop", // 21
		};

		#endregion

		/// <summary>
		/// Being private, this constructor can only be called from within the ResourcesManager
		/// type. Each call gives the new instance its own freshly allocated copy of every path
		/// array above, because they are instance fields with initialisers, not static ones.
		/// </summary>
		private ResourcesManager() {
				// Init is declared beside the GameTexture enum and runs once per
				// instance, after all the path arrays above have been assigned by their field
				// initialisers.
				Init();
		}
}
