/*
 * Maps each listed ResourcesManager.GameTexture value to a fixed path string through one switch,
 * so callers can hold a typed enum value and turn it into text only when they need it. The paths
 * group by their first folder. A few are bare names with no folder. Prefabs/Characters holds
 * female and male textures sorted into subfolders such as Hair, Hats, Clothes and Special.
 * Prefabs/GameUI holds cards, lotto, pachinko and slot assets. Textures holds coins, wall and
 * floor patterns, rewards, shop icons and UI elements. The method reads no fields and keeps no
 * state, so calls need no order and one value always yields the same string. A value with no case
 * throws ArgumentOutOfRangeException instead of returning null.
 */
using UnityEngine;

public partial class ResourcesManager
{
	/// <summary>
	/// Returns the path for gameTexture by matching it against literal case labels. It never builds
	/// the string from the member name, because many paths differ from their names by spaces,
	/// hyphens and folders: Armchair_LuxGreen gives "Textures/Shop Icons/Armchair_Lux-Green". The
	/// result is never null, because every case returns a non-empty literal and anything else
	/// throws. String literals are interned by the runtime, so repeated calls return the same
	/// string instance and allocate nothing. Nothing here checks that an asset exists at the
	/// returned path.
	/// </summary>
	public string GetTexturePath(ResourcesManager.GameTexture gameTexture)
	{
		// The switch matches on the enum's underlying value, so case order has no effect on the
		// result; the cases are grouped by folder only to make them easier to read. C# rejects two
		// case labels with the same constant. If two GameTexture members ever shared one
		// underlying value, listing both here would fail to compile. A member added to the enum
		// without a case here still compiles, and fails only at run time through the default
		// branch at the bottom.
		switch (gameTexture)
		{
		// The six dise members and the next four cases return bare names with no folder part. The
		// dise paths add a space the identifier cannot hold: dise1 returns "dise 1" and dise6
		// returns "dise 6", with one space between the word and the digit.
		case ResourcesManager.GameTexture.dise1:
			return "dise 1";
		case ResourcesManager.GameTexture.dise2:
			return "dise 2";
		case ResourcesManager.GameTexture.dise3:
			return "dise 3";
		case ResourcesManager.GameTexture.dise4:
			return "dise 4";
		case ResourcesManager.GameTexture.dise5:
			return "dise 5";
		case ResourcesManager.GameTexture.dise6:
			return "dise 6";
		// NormalTex, RouletteHighlighter, RouletteSquareHighlighter and white also have no folder
		// prefix, and each path equals its member name letter for letter, lowercase white
		// included.
		case ResourcesManager.GameTexture.NormalTex:
			return "NormalTex";
		// RouletteHighlighter and RouletteSquareHighlighter differ only by the word Square, so
		// each needs its own case even though they sit side by side at the root.
		case ResourcesManager.GameTexture.RouletteHighlighter:
			return "RouletteHighlighter";
		case ResourcesManager.GameTexture.RouletteSquareHighlighter:
			return "RouletteSquareHighlighter";
		case ResourcesManager.GameTexture.white:
			return "white";
		// From here to the Male cases, paths sit under Prefabs/Characters/Female, in the
		// subfolders Accessories, Clothes, Hair, HandsLegs, Hats, Shoes, Skins and Special. The
		// file part of each path equals the member name, so Female_Accessories_01_Gold resolves to
		// "Prefabs/Characters/Female/Accessories/Female_Accessories_01_Gold". Only the folder has
		// to be supplied per case. It is not always a word copied from the name, as the Hats and
		// Skins cases below show.
		case ResourcesManager.GameTexture.Female_Accessories_01_Gold:
			return "Prefabs/Characters/Female/Accessories/Female_Accessories_01_Gold";
		case ResourcesManager.GameTexture.Female_Accessories_02_Gold:
			return "Prefabs/Characters/Female/Accessories/Female_Accessories_02_Gold";
		// Female clothes members follow a model number and then a colour word, with models 01
		// through 05 and four colour variants each. Models 01 and 04 use two-colour words ending
		// in Black, and 05 uses words ending in White. A colour valid for one model therefore
		// cannot be assumed for another; only the combinations listed here have cases.
		case ResourcesManager.GameTexture.Female_Clothes_01_BlueBlack:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_01_BlueBlack";
		case ResourcesManager.GameTexture.Female_Clothes_01_GreenBlack:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_01_GreenBlack";
		case ResourcesManager.GameTexture.Female_Clothes_01_PinkBlack:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_01_PinkBlack";
		case ResourcesManager.GameTexture.Female_Clothes_01_YellowBlack:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_01_YellowBlack";
		// Model 02 uses single colour words (Blue, Cyan, Purple, Red), where models 01 and 04 use
		// paired words such as BlueBlack. The path keeps the exact word, so Female_Clothes_02_Cyan
		// returns "Prefabs/Characters/Female/Clothes/Female_Clothes_02_Cyan".
		case ResourcesManager.GameTexture.Female_Clothes_02_Blue:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_02_Blue";
		case ResourcesManager.GameTexture.Female_Clothes_02_Cyan:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_02_Cyan";
		case ResourcesManager.GameTexture.Female_Clothes_02_Purple:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_02_Purple";
		case ResourcesManager.GameTexture.Female_Clothes_02_Red:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_02_Red";
		// Model 03 mixes single words with the paired PurpleRed, so Purple and PurpleRed are two
		// separate members with two separate paths in the same folder.
		case ResourcesManager.GameTexture.Female_Clothes_03_Blue:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_03_Blue";
		case ResourcesManager.GameTexture.Female_Clothes_03_Purple:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_03_Purple";
		case ResourcesManager.GameTexture.Female_Clothes_03_PurpleRed:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_03_PurpleRed";
		case ResourcesManager.GameTexture.Female_Clothes_03_Yellow:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_03_Yellow";
		case ResourcesManager.GameTexture.Female_Clothes_04_BlueBlack:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_04_BlueBlack";
		case ResourcesManager.GameTexture.Female_Clothes_04_CyanBlack:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_04_CyanBlack";
		case ResourcesManager.GameTexture.Female_Clothes_04_OrangeBlack:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_04_OrangeBlack";
		case ResourcesManager.GameTexture.Female_Clothes_04_PurpleBlack:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_04_PurpleBlack";
		case ResourcesManager.GameTexture.Female_Clothes_05_CyanWhite:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_05_CyanWhite";
		case ResourcesManager.GameTexture.Female_Clothes_05_OrangeWhite:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_05_OrangeWhite";
		case ResourcesManager.GameTexture.Female_Clothes_05_PurpleWhite:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_05_PurpleWhite";
		case ResourcesManager.GameTexture.Female_Clothes_05_YellowWhite:
			return "Prefabs/Characters/Female/Clothes/Female_Clothes_05_YellowWhite";
		// Female hair runs from model 01 to 05. Models 01, 03 and 04 each list Brown, DarkBrown,
		// Grey, Orange, White and Yellow. Model 02 has Blue in place of Grey, and 05 has both Blue
		// and Grey, for seven colours in all. The colour word goes into the path unchanged after
		// the model number.
		case ResourcesManager.GameTexture.Female_Hair_01_Brown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_01_Brown";
		case ResourcesManager.GameTexture.Female_Hair_01_DarkBrown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_01_DarkBrown";
		case ResourcesManager.GameTexture.Female_Hair_01_Grey:
			return "Prefabs/Characters/Female/Hair/Female_Hair_01_Grey";
		case ResourcesManager.GameTexture.Female_Hair_01_Orange:
			return "Prefabs/Characters/Female/Hair/Female_Hair_01_Orange";
		case ResourcesManager.GameTexture.Female_Hair_01_White:
			return "Prefabs/Characters/Female/Hair/Female_Hair_01_White";
		case ResourcesManager.GameTexture.Female_Hair_01_Yellow:
			return "Prefabs/Characters/Female/Hair/Female_Hair_01_Yellow";
		case ResourcesManager.GameTexture.Female_Hair_02_Blue:
			return "Prefabs/Characters/Female/Hair/Female_Hair_02_Blue";
		case ResourcesManager.GameTexture.Female_Hair_02_Brown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_02_Brown";
		case ResourcesManager.GameTexture.Female_Hair_02_DarkBrown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_02_DarkBrown";
		case ResourcesManager.GameTexture.Female_Hair_02_Orange:
			return "Prefabs/Characters/Female/Hair/Female_Hair_02_Orange";
		case ResourcesManager.GameTexture.Female_Hair_02_White:
			return "Prefabs/Characters/Female/Hair/Female_Hair_02_White";
		case ResourcesManager.GameTexture.Female_Hair_02_Yellow:
			return "Prefabs/Characters/Female/Hair/Female_Hair_02_Yellow";
		// Model 03 repeats the six colours of model 01, in the same text order, so the two blocks
		// map one for one apart from the number.
		case ResourcesManager.GameTexture.Female_Hair_03_Brown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_03_Brown";
		case ResourcesManager.GameTexture.Female_Hair_03_DarkBrown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_03_DarkBrown";
		case ResourcesManager.GameTexture.Female_Hair_03_Grey:
			return "Prefabs/Characters/Female/Hair/Female_Hair_03_Grey";
		case ResourcesManager.GameTexture.Female_Hair_03_Orange:
			return "Prefabs/Characters/Female/Hair/Female_Hair_03_Orange";
		case ResourcesManager.GameTexture.Female_Hair_03_White:
			return "Prefabs/Characters/Female/Hair/Female_Hair_03_White";
		case ResourcesManager.GameTexture.Female_Hair_03_Yellow:
			return "Prefabs/Characters/Female/Hair/Female_Hair_03_Yellow";
		case ResourcesManager.GameTexture.Female_Hair_04_Brown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_04_Brown";
		case ResourcesManager.GameTexture.Female_Hair_04_DarkBrown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_04_DarkBrown";
		case ResourcesManager.GameTexture.Female_Hair_04_Grey:
			return "Prefabs/Characters/Female/Hair/Female_Hair_04_Grey";
		case ResourcesManager.GameTexture.Female_Hair_04_Orange:
			return "Prefabs/Characters/Female/Hair/Female_Hair_04_Orange";
		case ResourcesManager.GameTexture.Female_Hair_04_White:
			return "Prefabs/Characters/Female/Hair/Female_Hair_04_White";
		case ResourcesManager.GameTexture.Female_Hair_04_Yellow:
			return "Prefabs/Characters/Female/Hair/Female_Hair_04_Yellow";
		// Model 05 is the largest hair block with seven cases. Its extra Blue entry gives
		// Female_Hair_05_Blue the path "Prefabs/Characters/Female/Hair/Female_Hair_05_Blue".
		case ResourcesManager.GameTexture.Female_Hair_05_Blue:
			return "Prefabs/Characters/Female/Hair/Female_Hair_05_Blue";
		case ResourcesManager.GameTexture.Female_Hair_05_Brown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_05_Brown";
		case ResourcesManager.GameTexture.Female_Hair_05_DarkBrown:
			return "Prefabs/Characters/Female/Hair/Female_Hair_05_DarkBrown";
		case ResourcesManager.GameTexture.Female_Hair_05_Grey:
			return "Prefabs/Characters/Female/Hair/Female_Hair_05_Grey";
		case ResourcesManager.GameTexture.Female_Hair_05_Orange:
			return "Prefabs/Characters/Female/Hair/Female_Hair_05_Orange";
		case ResourcesManager.GameTexture.Female_Hair_05_White:
			return "Prefabs/Characters/Female/Hair/Female_Hair_05_White";
		case ResourcesManager.GameTexture.Female_Hair_05_Yellow:
			return "Prefabs/Characters/Female/Hair/Female_Hair_05_Yellow";
		// HandsLegs holds two members, Dark and Light, both with the word Simple before the tone.
		// The path repeats the full member name under the HandsLegs folder.
		case ResourcesManager.GameTexture.Female_HandsLegs_Simple_Dark:
			return "Prefabs/Characters/Female/HandsLegs/Female_HandsLegs_Simple_Dark";
		case ResourcesManager.GameTexture.Female_HandsLegs_Simple_Light:
			return "Prefabs/Characters/Female/HandsLegs/Female_HandsLegs_Simple_Light";
		// Hat members are named Female_Hat_ in the singular while their folder is Hats in the
		// plural, so the folder cannot be formed by copying a word from the member name. Models 01
		// and 02 use Blue, Brown, Grey, Orange, Pink and Yellow. Model 03 has Green and Red in
		// place of Grey and Orange.
		case ResourcesManager.GameTexture.Female_Hat_01_Blue:
			return "Prefabs/Characters/Female/Hats/Female_Hat_01_Blue";
		case ResourcesManager.GameTexture.Female_Hat_01_Brown:
			return "Prefabs/Characters/Female/Hats/Female_Hat_01_Brown";
		case ResourcesManager.GameTexture.Female_Hat_01_Grey:
			return "Prefabs/Characters/Female/Hats/Female_Hat_01_Grey";
		case ResourcesManager.GameTexture.Female_Hat_01_Orange:
			return "Prefabs/Characters/Female/Hats/Female_Hat_01_Orange";
		case ResourcesManager.GameTexture.Female_Hat_01_Pink:
			return "Prefabs/Characters/Female/Hats/Female_Hat_01_Pink";
		case ResourcesManager.GameTexture.Female_Hat_01_Yellow:
			return "Prefabs/Characters/Female/Hats/Female_Hat_01_Yellow";
		case ResourcesManager.GameTexture.Female_Hat_02_Blue:
			return "Prefabs/Characters/Female/Hats/Female_Hat_02_Blue";
		case ResourcesManager.GameTexture.Female_Hat_02_Brown:
			return "Prefabs/Characters/Female/Hats/Female_Hat_02_Brown";
		case ResourcesManager.GameTexture.Female_Hat_02_Grey:
			return "Prefabs/Characters/Female/Hats/Female_Hat_02_Grey";
		case ResourcesManager.GameTexture.Female_Hat_02_Orange:
			return "Prefabs/Characters/Female/Hats/Female_Hat_02_Orange";
		case ResourcesManager.GameTexture.Female_Hat_02_Pink:
			return "Prefabs/Characters/Female/Hats/Female_Hat_02_Pink";
		case ResourcesManager.GameTexture.Female_Hat_02_Yellow:
			return "Prefabs/Characters/Female/Hats/Female_Hat_02_Yellow";
		case ResourcesManager.GameTexture.Female_Hat_03_Blue:
			return "Prefabs/Characters/Female/Hats/Female_Hat_03_Blue";
		case ResourcesManager.GameTexture.Female_Hat_03_Brown:
			return "Prefabs/Characters/Female/Hats/Female_Hat_03_Brown";
		case ResourcesManager.GameTexture.Female_Hat_03_Green:
			return "Prefabs/Characters/Female/Hats/Female_Hat_03_Green";
		case ResourcesManager.GameTexture.Female_Hat_03_Pink:
			return "Prefabs/Characters/Female/Hats/Female_Hat_03_Pink";
		case ResourcesManager.GameTexture.Female_Hat_03_Red:
			return "Prefabs/Characters/Female/Hats/Female_Hat_03_Red";
		case ResourcesManager.GameTexture.Female_Hat_03_Yellow:
			return "Prefabs/Characters/Female/Hats/Female_Hat_03_Yellow";
		// Model 04 is the only Female hat with five colours rather than six. It and model 05 are
		// the only ones with a Black variant, and 05 also brings back Green from model 03.
		case ResourcesManager.GameTexture.Female_Hat_04_Black:
			return "Prefabs/Characters/Female/Hats/Female_Hat_04_Black";
		case ResourcesManager.GameTexture.Female_Hat_04_Blue:
			return "Prefabs/Characters/Female/Hats/Female_Hat_04_Blue";
		case ResourcesManager.GameTexture.Female_Hat_04_Pink:
			return "Prefabs/Characters/Female/Hats/Female_Hat_04_Pink";
		case ResourcesManager.GameTexture.Female_Hat_04_Red:
			return "Prefabs/Characters/Female/Hats/Female_Hat_04_Red";
		case ResourcesManager.GameTexture.Female_Hat_04_Yellow:
			return "Prefabs/Characters/Female/Hats/Female_Hat_04_Yellow";
		case ResourcesManager.GameTexture.Female_Hat_05_Black:
			return "Prefabs/Characters/Female/Hats/Female_Hat_05_Black";
		case ResourcesManager.GameTexture.Female_Hat_05_Blue:
			return "Prefabs/Characters/Female/Hats/Female_Hat_05_Blue";
		case ResourcesManager.GameTexture.Female_Hat_05_Green:
			return "Prefabs/Characters/Female/Hats/Female_Hat_05_Green";
		case ResourcesManager.GameTexture.Female_Hat_05_Pink:
			return "Prefabs/Characters/Female/Hats/Female_Hat_05_Pink";
		case ResourcesManager.GameTexture.Female_Hat_05_Red:
			return "Prefabs/Characters/Female/Hats/Female_Hat_05_Red";
		case ResourcesManager.GameTexture.Female_Hat_05_Yellow:
			return "Prefabs/Characters/Female/Hats/Female_Hat_05_Yellow";
		// Female shoes have a single case, Simple_Black, in the Shoes folder.
		case ResourcesManager.GameTexture.Female_Shoes_Simple_Black:
			return "Prefabs/Characters/Female/Shoes/Female_Shoes_Simple_Black";
		// Female_Head_Dark and Female_Head_Light map into a folder named Skins, not Head. The Male
		// side later uses a Skins folder too, but with members named Male_Skin_, so the folder
		// name repeats while the member words differ.
		case ResourcesManager.GameTexture.Female_Head_Dark:
			return "Prefabs/Characters/Female/Skins/Female_Head_Dark";
		case ResourcesManager.GameTexture.Female_Head_Light:
			return "Prefabs/Characters/Female/Skins/Female_Head_Light";
		// Special members keep a number in the name but are filed under a named outfit folder, and
		// the number does not follow folder order. Model 05 goes to Cowgirl, 03 to Croupier, 04 to
		// Goddess, 01 to Queen, and 02 to the two Schoolgirl folders. The cases are listed by
		// folder name, so finding a member by its number means scanning the whole Special block.
		case ResourcesManager.GameTexture.Female_Special_05_Clothes:
			return "Prefabs/Characters/Female/Special/Cowgirl/Female_Special_05_Clothes";
		case ResourcesManager.GameTexture.Female_Special_05_HandsLegs:
			return "Prefabs/Characters/Female/Special/Cowgirl/Female_Special_05_HandsLegs";
		case ResourcesManager.GameTexture.Female_Special_05_Head:
			return "Prefabs/Characters/Female/Special/Cowgirl/Female_Special_05_Head";
		case ResourcesManager.GameTexture.Female_Special_05_Shoes:
			return "Prefabs/Characters/Female/Special/Cowgirl/Female_Special_05_Shoes";
		// The Croupier and Goddess sets each include a Hair_06 member, while Queen has Hair_01.
		// The suffix is part of the file name and is copied verbatim, so Female_Special_03_Hair_06
		// resolves to "Prefabs/Characters/Female/Special/Croupier/Female_Special_03_Hair_06".
		case ResourcesManager.GameTexture.Female_Special_03_Clothes:
			return "Prefabs/Characters/Female/Special/Croupier/Female_Special_03_Clothes";
		case ResourcesManager.GameTexture.Female_Special_03_Hair_06:
			return "Prefabs/Characters/Female/Special/Croupier/Female_Special_03_Hair_06";
		case ResourcesManager.GameTexture.Female_Special_03_HandsLegs:
			return "Prefabs/Characters/Female/Special/Croupier/Female_Special_03_HandsLegs";
		case ResourcesManager.GameTexture.Female_Special_03_Head:
			return "Prefabs/Characters/Female/Special/Croupier/Female_Special_03_Head";
		// The sets do not all have the same parts. Goddess and Queen have five cases each:
		// clothes, hair, hands-legs, head and shoes. Croupier has no Shoes case and Cowgirl has
		// none for hair, so each has four.
		case ResourcesManager.GameTexture.Female_Special_04_Clothes:
			return "Prefabs/Characters/Female/Special/Goddess/Female_Special_04_Clothes";
		case ResourcesManager.GameTexture.Female_Special_04_Hair_06:
			return "Prefabs/Characters/Female/Special/Goddess/Female_Special_04_Hair_06";
		case ResourcesManager.GameTexture.Female_Special_04_HandsLegs:
			return "Prefabs/Characters/Female/Special/Goddess/Female_Special_04_HandsLegs";
		case ResourcesManager.GameTexture.Female_Special_04_Head:
			return "Prefabs/Characters/Female/Special/Goddess/Female_Special_04_Head";
		case ResourcesManager.GameTexture.Female_Special_04_Shoes:
			return "Prefabs/Characters/Female/Special/Goddess/Female_Special_04_Shoes";
		// Queen is the only Female special set whose hair member carries the suffix _01. Its five
		// parts map into the Queen folder.
		case ResourcesManager.GameTexture.Female_Special_01_Clothes:
			return "Prefabs/Characters/Female/Special/Queen/Female_Special_01_Clothes";
		case ResourcesManager.GameTexture.Female_Special_01_Hair_01:
			return "Prefabs/Characters/Female/Special/Queen/Female_Special_01_Hair_01";
		case ResourcesManager.GameTexture.Female_Special_01_HandsLegs:
			return "Prefabs/Characters/Female/Special/Queen/Female_Special_01_HandsLegs";
		case ResourcesManager.GameTexture.Female_Special_01_Head:
			return "Prefabs/Characters/Female/Special/Queen/Female_Special_01_Head";
		case ResourcesManager.GameTexture.Female_Special_01_Shoes:
			return "Prefabs/Characters/Female/Special/Queen/Female_Special_01_Shoes";
		// Model 02 is split by tone across two folders. The dark members carry a _Dark suffix in
		// both name and path. The light clothes member is plain Female_Special_02_Clothes, while
		// its HandsLegs partner ends in _Light, and both go to Schoolgirl_Light. The suffix
		// therefore cannot be used to pick the folder: Female_Special_02_Clothes has none yet
		// still lands in the Light folder.
		case ResourcesManager.GameTexture.Female_Special_02_Clothes_Dark:
			return "Prefabs/Characters/Female/Special/Schoolgirl_Dark/Female_Special_02_Clothes_Dark";
		case ResourcesManager.GameTexture.Female_Special_02_HandsLegs_Dark:
			return "Prefabs/Characters/Female/Special/Schoolgirl_Dark/Female_Special_02_HandsLegs_Dark";
		case ResourcesManager.GameTexture.Female_Special_02_Clothes:
			return "Prefabs/Characters/Female/Special/Schoolgirl_Light/Female_Special_02_Clothes";
		case ResourcesManager.GameTexture.Female_Special_02_HandsLegs_Light:
			return "Prefabs/Characters/Female/Special/Schoolgirl_Light/Female_Special_02_HandsLegs_Light";
		// Male paths start here under Prefabs/Characters/Male, with subfolders Beards, Glasses,
		// Hair, Hats, Mustaches, Pants, Shoes, Skins, Special and Tops. Beards come in models 01
		// and 02, each with the same six colours: Brown, DarkBrown, Grey, Orange, White and
		// Yellow. The two models map one for one apart from the number.
		case ResourcesManager.GameTexture.Male_Beards_01_Brown:
			return "Prefabs/Characters/Male/Beards/Male_Beards_01_Brown";
		case ResourcesManager.GameTexture.Male_Beards_01_DarkBrown:
			return "Prefabs/Characters/Male/Beards/Male_Beards_01_DarkBrown";
		case ResourcesManager.GameTexture.Male_Beards_01_Grey:
			return "Prefabs/Characters/Male/Beards/Male_Beards_01_Grey";
		case ResourcesManager.GameTexture.Male_Beards_01_Orange:
			return "Prefabs/Characters/Male/Beards/Male_Beards_01_Orange";
		case ResourcesManager.GameTexture.Male_Beards_01_White:
			return "Prefabs/Characters/Male/Beards/Male_Beards_01_White";
		case ResourcesManager.GameTexture.Male_Beards_01_Yellow:
			return "Prefabs/Characters/Male/Beards/Male_Beards_01_Yellow";
		case ResourcesManager.GameTexture.Male_Beards_02_Brown:
			return "Prefabs/Characters/Male/Beards/Male_Beards_02_Brown";
		case ResourcesManager.GameTexture.Male_Beards_02_DarkBrown:
			return "Prefabs/Characters/Male/Beards/Male_Beards_02_DarkBrown";
		case ResourcesManager.GameTexture.Male_Beards_02_Grey:
			return "Prefabs/Characters/Male/Beards/Male_Beards_02_Grey";
		case ResourcesManager.GameTexture.Male_Beards_02_Orange:
			return "Prefabs/Characters/Male/Beards/Male_Beards_02_Orange";
		case ResourcesManager.GameTexture.Male_Beards_02_White:
			return "Prefabs/Characters/Male/Beards/Male_Beards_02_White";
		case ResourcesManager.GameTexture.Male_Beards_02_Yellow:
			return "Prefabs/Characters/Male/Beards/Male_Beards_02_Yellow";
		// The two Glasses members differ only by model number, and both end in Greyscale rather
		// than a colour word.
		case ResourcesManager.GameTexture.Male_Glasses_01_Greyscale:
			return "Prefabs/Characters/Male/Glasses/Male_Glasses_01_Greyscale";
		case ResourcesManager.GameTexture.Male_Glasses_02_Greyscale:
			return "Prefabs/Characters/Male/Glasses/Male_Glasses_02_Greyscale";
		// Male hair model 01 includes the colour words AfroDark and AfroGrey beside plain colours,
		// and has no DarkBrown. Model 02 has five colours, 03 has six including DarkBrown, and 04
		// has only Brown, Grey and White. The word goes into the path unchanged, so
		// Male_Hair_01_AfroDark returns "Prefabs/Characters/Male/Hair/Male_Hair_01_AfroDark".
		case ResourcesManager.GameTexture.Male_Hair_01_AfroDark:
			return "Prefabs/Characters/Male/Hair/Male_Hair_01_AfroDark";
		case ResourcesManager.GameTexture.Male_Hair_01_AfroGrey:
			return "Prefabs/Characters/Male/Hair/Male_Hair_01_AfroGrey";
		case ResourcesManager.GameTexture.Male_Hair_01_Brown:
			return "Prefabs/Characters/Male/Hair/Male_Hair_01_Brown";
		case ResourcesManager.GameTexture.Male_Hair_01_Grey:
			return "Prefabs/Characters/Male/Hair/Male_Hair_01_Grey";
		case ResourcesManager.GameTexture.Male_Hair_01_Orange:
			return "Prefabs/Characters/Male/Hair/Male_Hair_01_Orange";
		case ResourcesManager.GameTexture.Male_Hair_01_White:
			return "Prefabs/Characters/Male/Hair/Male_Hair_01_White";
		case ResourcesManager.GameTexture.Male_Hair_01_Yellow:
			return "Prefabs/Characters/Male/Hair/Male_Hair_01_Yellow";
		case ResourcesManager.GameTexture.Male_Hair_02_Brown:
			return "Prefabs/Characters/Male/Hair/Male_Hair_02_Brown";
		case ResourcesManager.GameTexture.Male_Hair_02_Grey:
			return "Prefabs/Characters/Male/Hair/Male_Hair_02_Grey";
		case ResourcesManager.GameTexture.Male_Hair_02_Orange:
			return "Prefabs/Characters/Male/Hair/Male_Hair_02_Orange";
		case ResourcesManager.GameTexture.Male_Hair_02_White:
			return "Prefabs/Characters/Male/Hair/Male_Hair_02_White";
		case ResourcesManager.GameTexture.Male_Hair_02_Yellow:
			return "Prefabs/Characters/Male/Hair/Male_Hair_02_Yellow";
		case ResourcesManager.GameTexture.Male_Hair_03_Brown:
			return "Prefabs/Characters/Male/Hair/Male_Hair_03_Brown";
		case ResourcesManager.GameTexture.Male_Hair_03_DarkBrown:
			return "Prefabs/Characters/Male/Hair/Male_Hair_03_DarkBrown";
		case ResourcesManager.GameTexture.Male_Hair_03_Grey:
			return "Prefabs/Characters/Male/Hair/Male_Hair_03_Grey";
		case ResourcesManager.GameTexture.Male_Hair_03_Orange:
			return "Prefabs/Characters/Male/Hair/Male_Hair_03_Orange";
		case ResourcesManager.GameTexture.Male_Hair_03_White:
			return "Prefabs/Characters/Male/Hair/Male_Hair_03_White";
		case ResourcesManager.GameTexture.Male_Hair_03_Yellow:
			return "Prefabs/Characters/Male/Hair/Male_Hair_03_Yellow";
		case ResourcesManager.GameTexture.Male_Hair_04_Brown:
			return "Prefabs/Characters/Male/Hair/Male_Hair_04_Brown";
		case ResourcesManager.GameTexture.Male_Hair_04_Grey:
			return "Prefabs/Characters/Male/Hair/Male_Hair_04_Grey";
		case ResourcesManager.GameTexture.Male_Hair_04_White:
			return "Prefabs/Characters/Male/Hair/Male_Hair_04_White";
		// Male hats run from model 01 to 05. Models 01 to 04 list six colours each, drawn from
		// Black, Blue, Brown, Green, Grey, Red and Yellow; 02 has Yellow where the others have
		// Black. Model 05 has no colour word at all: Male_Hat_05 returns
		// "Prefabs/Characters/Male/Hats/Male_Hat_05". A pattern of model plus colour cannot be
		// assumed for every member.
		case ResourcesManager.GameTexture.Male_Hat_01_Black:
			return "Prefabs/Characters/Male/Hats/Male_Hat_01_Black";
		case ResourcesManager.GameTexture.Male_Hat_01_Blue:
			return "Prefabs/Characters/Male/Hats/Male_Hat_01_Blue";
		case ResourcesManager.GameTexture.Male_Hat_01_Brown:
			return "Prefabs/Characters/Male/Hats/Male_Hat_01_Brown";
		case ResourcesManager.GameTexture.Male_Hat_01_Green:
			return "Prefabs/Characters/Male/Hats/Male_Hat_01_Green";
		case ResourcesManager.GameTexture.Male_Hat_01_Grey:
			return "Prefabs/Characters/Male/Hats/Male_Hat_01_Grey";
		case ResourcesManager.GameTexture.Male_Hat_01_Red:
			return "Prefabs/Characters/Male/Hats/Male_Hat_01_Red";
		case ResourcesManager.GameTexture.Male_Hat_02_Blue:
			return "Prefabs/Characters/Male/Hats/Male_Hat_02_Blue";
		case ResourcesManager.GameTexture.Male_Hat_02_Brown:
			return "Prefabs/Characters/Male/Hats/Male_Hat_02_Brown";
		case ResourcesManager.GameTexture.Male_Hat_02_Green:
			return "Prefabs/Characters/Male/Hats/Male_Hat_02_Green";
		case ResourcesManager.GameTexture.Male_Hat_02_Grey:
			return "Prefabs/Characters/Male/Hats/Male_Hat_02_Grey";
		case ResourcesManager.GameTexture.Male_Hat_02_Red:
			return "Prefabs/Characters/Male/Hats/Male_Hat_02_Red";
		case ResourcesManager.GameTexture.Male_Hat_02_Yellow:
			return "Prefabs/Characters/Male/Hats/Male_Hat_02_Yellow";
		case ResourcesManager.GameTexture.Male_Hat_03_Black:
			return "Prefabs/Characters/Male/Hats/Male_Hat_03_Black";
		case ResourcesManager.GameTexture.Male_Hat_03_Blue:
			return "Prefabs/Characters/Male/Hats/Male_Hat_03_Blue";
		case ResourcesManager.GameTexture.Male_Hat_03_Brown:
			return "Prefabs/Characters/Male/Hats/Male_Hat_03_Brown";
		case ResourcesManager.GameTexture.Male_Hat_03_Green:
			return "Prefabs/Characters/Male/Hats/Male_Hat_03_Green";
		case ResourcesManager.GameTexture.Male_Hat_03_Grey:
			return "Prefabs/Characters/Male/Hats/Male_Hat_03_Grey";
		case ResourcesManager.GameTexture.Male_Hat_03_Red:
			return "Prefabs/Characters/Male/Hats/Male_Hat_03_Red";
		case ResourcesManager.GameTexture.Male_Hat_04_Black:
			return "Prefabs/Characters/Male/Hats/Male_Hat_04_Black";
		case ResourcesManager.GameTexture.Male_Hat_04_Blue:
			return "Prefabs/Characters/Male/Hats/Male_Hat_04_Blue";
		case ResourcesManager.GameTexture.Male_Hat_04_Brown:
			return "Prefabs/Characters/Male/Hats/Male_Hat_04_Brown";
		case ResourcesManager.GameTexture.Male_Hat_04_Green:
			return "Prefabs/Characters/Male/Hats/Male_Hat_04_Green";
		case ResourcesManager.GameTexture.Male_Hat_04_Grey:
			return "Prefabs/Characters/Male/Hats/Male_Hat_04_Grey";
		case ResourcesManager.GameTexture.Male_Hat_04_Red:
			return "Prefabs/Characters/Male/Hats/Male_Hat_04_Red";
		case ResourcesManager.GameTexture.Male_Hat_05:
			return "Prefabs/Characters/Male/Hats/Male_Hat_05";
		// Mustaches exist in one model, 01, with the same six colours as the two Beards models.
		case ResourcesManager.GameTexture.Male_Mustaches_01_Brown:
			return "Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_Brown";
		case ResourcesManager.GameTexture.Male_Mustaches_01_DarkBrown:
			return "Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_DarkBrown";
		case ResourcesManager.GameTexture.Male_Mustaches_01_Grey:
			return "Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_Grey";
		case ResourcesManager.GameTexture.Male_Mustaches_01_Orange:
			return "Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_Orange";
		case ResourcesManager.GameTexture.Male_Mustaches_01_White:
			return "Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_White";
		case ResourcesManager.GameTexture.Male_Mustaches_01_Yellow:
			return "Prefabs/Characters/Male/Mustaches/Male_Mustaches_01_Yellow";
		// Trouser members are named Male_Trousers_ but live in a folder called Pants, another
		// place where the folder word differs from the member word. Two patterns, Simple and
		// Stripes, come in the same seven colours: Black, Blue, BrightBlue, Brown, Green, Red and
		// White. Male_Trousers_Stripes_BrightBlue therefore returns
		// "Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_BrightBlue".
		case ResourcesManager.GameTexture.Male_Trousers_Simple_Black:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Black";
		case ResourcesManager.GameTexture.Male_Trousers_Simple_Blue:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Blue";
		case ResourcesManager.GameTexture.Male_Trousers_Simple_BrightBlue:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Simple_BrightBlue";
		case ResourcesManager.GameTexture.Male_Trousers_Simple_Brown:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Brown";
		case ResourcesManager.GameTexture.Male_Trousers_Simple_Green:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Green";
		case ResourcesManager.GameTexture.Male_Trousers_Simple_Red:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Simple_Red";
		case ResourcesManager.GameTexture.Male_Trousers_Simple_White:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Simple_White";
		case ResourcesManager.GameTexture.Male_Trousers_Stripes_Black:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Black";
		case ResourcesManager.GameTexture.Male_Trousers_Stripes_Blue:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Blue";
		case ResourcesManager.GameTexture.Male_Trousers_Stripes_BrightBlue:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_BrightBlue";
		case ResourcesManager.GameTexture.Male_Trousers_Stripes_Brown:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Brown";
		case ResourcesManager.GameTexture.Male_Trousers_Stripes_Green:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Green";
		case ResourcesManager.GameTexture.Male_Trousers_Stripes_Red:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_Red";
		case ResourcesManager.GameTexture.Male_Trousers_Stripes_White:
			return "Prefabs/Characters/Male/Pants/Male_Trousers_Stripes_White";
		// Like the Female side, Male shoes have only the Simple_Black case.
		case ResourcesManager.GameTexture.Male_Shoes_Simple_Black:
			return "Prefabs/Characters/Male/Shoes/Male_Shoes_Simple_Black";
		// Male skins map to the Skins folder in Dark and Light tones. The members use Skin where
		// the Female side used Head.
		case ResourcesManager.GameTexture.Male_Skin_Dark:
			return "Prefabs/Characters/Male/Skins/Male_Skin_Dark";
		case ResourcesManager.GameTexture.Male_Skin_Light:
			return "Prefabs/Characters/Male/Skins/Male_Skin_Light";
		// Male special outfits mix two prefixes: Male_Special_ for 01 to 05 and Man_Special_ for
		// 06 to 08. The prefix is copied into the path as is, so Man_Special_08_Top returns
		// "Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Top". As on the Female side,
		// the cases follow folder order rather than number, which is why 02 and 03 come first.
		case ResourcesManager.GameTexture.Male_Special_02_Top:
			return "Prefabs/Characters/Male/Special/Broke/Male_Special_02_Top";
		case ResourcesManager.GameTexture.Male_Special_02_Trousers:
			return "Prefabs/Characters/Male/Special/Broke/Male_Special_02_Trousers";
		case ResourcesManager.GameTexture.Male_Special_03_Top:
			return "Prefabs/Characters/Male/Special/Cowboy/Male_Special_03_Top";
		case ResourcesManager.GameTexture.Male_Special_03_Trousers:
			return "Prefabs/Characters/Male/Special/Cowboy/Male_Special_03_Trousers";
		// The sets for 08 and 07 each have Hair, Skin, Top and Trousers. The hair member carries a
		// model suffix, _Hair_01 for 08 and _Hair_02 for 07, and the suffix is kept in the path.
		case ResourcesManager.GameTexture.Man_Special_08_Hair_01:
			return "Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Hair_01";
		case ResourcesManager.GameTexture.Man_Special_08_Skin:
			return "Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Skin";
		case ResourcesManager.GameTexture.Man_Special_08_Top:
			return "Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Top";
		case ResourcesManager.GameTexture.Man_Special_08_Trousers:
			return "Prefabs/Characters/Male/Special/Croupier/Man_Special_08_Trousers";
		case ResourcesManager.GameTexture.Man_Special_07_Hair_02:
			return "Prefabs/Characters/Male/Special/Dracula/Man_Special_07_Hair_02";
		case ResourcesManager.GameTexture.Man_Special_07_Skin:
			return "Prefabs/Characters/Male/Special/Dracula/Man_Special_07_Skin";
		case ResourcesManager.GameTexture.Man_Special_07_Top:
			return "Prefabs/Characters/Male/Special/Dracula/Man_Special_07_Top";
		case ResourcesManager.GameTexture.Man_Special_07_Trousers:
			return "Prefabs/Characters/Male/Special/Dracula/Man_Special_07_Trousers";
		// Set 01 has only Top and Trousers, as do 02 and 03 above. Set 04 adds Hair_01, Shoes and
		// Skin to those two.
		case ResourcesManager.GameTexture.Male_Special_01_Top:
			return "Prefabs/Characters/Male/Special/Elvis/Male_Special_01_Top";
		case ResourcesManager.GameTexture.Male_Special_01_Trousers:
			return "Prefabs/Characters/Male/Special/Elvis/Male_Special_01_Trousers";
		case ResourcesManager.GameTexture.Male_Special_04_Hair_01:
			return "Prefabs/Characters/Male/Special/Jack/Male_Special_04_Hair_01";
		case ResourcesManager.GameTexture.Male_Special_04_Shoes:
			return "Prefabs/Characters/Male/Special/Jack/Male_Special_04_Shoes";
		case ResourcesManager.GameTexture.Male_Special_04_Skin:
			return "Prefabs/Characters/Male/Special/Jack/Male_Special_04_Skin";
		case ResourcesManager.GameTexture.Male_Special_04_Top:
			return "Prefabs/Characters/Male/Special/Jack/Male_Special_04_Top";
		case ResourcesManager.GameTexture.Male_Special_04_Trousers:
			return "Prefabs/Characters/Male/Special/Jack/Male_Special_04_Trousers";
		// Set 05 has the most Male special parts, six in all. Its beard and mustache members keep
		// their _01 suffix in the path, so Male_Special_05_Mustaches_01 returns
		// "Prefabs/Characters/Male/Special/King/Male_Special_05_Mustaches_01".
		case ResourcesManager.GameTexture.Male_Special_05_Beards_01:
			return "Prefabs/Characters/Male/Special/King/Male_Special_05_Beards_01";
		case ResourcesManager.GameTexture.Male_Special_05_Hair_02:
			return "Prefabs/Characters/Male/Special/King/Male_Special_05_Hair_02";
		case ResourcesManager.GameTexture.Male_Special_05_Mustaches_01:
			return "Prefabs/Characters/Male/Special/King/Male_Special_05_Mustaches_01";
		case ResourcesManager.GameTexture.Male_Special_05_Skin:
			return "Prefabs/Characters/Male/Special/King/Male_Special_05_Skin";
		case ResourcesManager.GameTexture.Male_Special_05_Top:
			return "Prefabs/Characters/Male/Special/King/Male_Special_05_Top";
		case ResourcesManager.GameTexture.Male_Special_05_Trousers:
			return "Prefabs/Characters/Male/Special/King/Male_Special_05_Trousers";
		// Set 06 has Shoes, Skin and Top but no Trousers case, which makes it the only Male
		// special set without trousers.
		case ResourcesManager.GameTexture.Man_Special_06_Shoes:
			return "Prefabs/Characters/Male/Special/Ninja/Man_Special_06_Shoes";
		case ResourcesManager.GameTexture.Man_Special_06_Skin:
			return "Prefabs/Characters/Male/Special/Ninja/Man_Special_06_Skin";
		case ResourcesManager.GameTexture.Man_Special_06_Top:
			return "Prefabs/Characters/Male/Special/Ninja/Man_Special_06_Top";
		// Male tops run from model 01 to 07, with three to five colours each. Model 01 has
		// BrightBlue but no plain Blue, and so does 03. Models 02, 06 and 07 have Blue but no
		// BrightBlue. A colour word valid for one model cannot be carried over to another.
		case ResourcesManager.GameTexture.Male_Top_01_BrightBlue:
			return "Prefabs/Characters/Male/Tops/Male_Top_01_BrightBlue";
		case ResourcesManager.GameTexture.Male_Top_01_Green:
			return "Prefabs/Characters/Male/Tops/Male_Top_01_Green";
		case ResourcesManager.GameTexture.Male_Top_01_Orange:
			return "Prefabs/Characters/Male/Tops/Male_Top_01_Orange";
		case ResourcesManager.GameTexture.Male_Top_01_Red:
			return "Prefabs/Characters/Male/Tops/Male_Top_01_Red";
		case ResourcesManager.GameTexture.Male_Top_01_White:
			return "Prefabs/Characters/Male/Tops/Male_Top_01_White";
		case ResourcesManager.GameTexture.Male_Top_02_Blue:
			return "Prefabs/Characters/Male/Tops/Male_Top_02_Blue";
		case ResourcesManager.GameTexture.Male_Top_02_Green:
			return "Prefabs/Characters/Male/Tops/Male_Top_02_Green";
		case ResourcesManager.GameTexture.Male_Top_02_Red:
			return "Prefabs/Characters/Male/Tops/Male_Top_02_Red";
		case ResourcesManager.GameTexture.Male_Top_03_Black:
			return "Prefabs/Characters/Male/Tops/Male_Top_03_Black";
		case ResourcesManager.GameTexture.Male_Top_03_BrightBlue:
			return "Prefabs/Characters/Male/Tops/Male_Top_03_BrightBlue";
		case ResourcesManager.GameTexture.Male_Top_03_Orange:
			return "Prefabs/Characters/Male/Tops/Male_Top_03_Orange";
		case ResourcesManager.GameTexture.Male_Top_03_White:
			return "Prefabs/Characters/Male/Tops/Male_Top_03_White";
		// Model 04 tops use paired colour words only (BlackOrange, BlueGrey, GreenWhite), with
		// three cases in all.
		case ResourcesManager.GameTexture.Male_Top_04_BlackOrange:
			return "Prefabs/Characters/Male/Tops/Male_Top_04_BlackOrange";
		case ResourcesManager.GameTexture.Male_Top_04_BlueGrey:
			return "Prefabs/Characters/Male/Tops/Male_Top_04_BlueGrey";
		case ResourcesManager.GameTexture.Male_Top_04_GreenWhite:
			return "Prefabs/Characters/Male/Tops/Male_Top_04_GreenWhite";
		case ResourcesManager.GameTexture.Male_Top_05_Cyan:
			return "Prefabs/Characters/Male/Tops/Male_Top_05_Cyan";
		case ResourcesManager.GameTexture.Male_Top_05_Orange:
			return "Prefabs/Characters/Male/Tops/Male_Top_05_Orange";
		case ResourcesManager.GameTexture.Male_Top_05_Purple:
			return "Prefabs/Characters/Male/Tops/Male_Top_05_Purple";
		case ResourcesManager.GameTexture.Male_Top_05_Yellow:
			return "Prefabs/Characters/Male/Tops/Male_Top_05_Yellow";
		case ResourcesManager.GameTexture.Male_Top_06_Blue:
			return "Prefabs/Characters/Male/Tops/Male_Top_06_Blue";
		case ResourcesManager.GameTexture.Male_Top_06_Purple:
			return "Prefabs/Characters/Male/Tops/Male_Top_06_Purple";
		case ResourcesManager.GameTexture.Male_Top_06_Red:
			return "Prefabs/Characters/Male/Tops/Male_Top_06_Red";
		case ResourcesManager.GameTexture.Male_Top_07_Blue:
			return "Prefabs/Characters/Male/Tops/Male_Top_07_Blue";
		case ResourcesManager.GameTexture.Male_Top_07_Green:
			return "Prefabs/Characters/Male/Tops/Male_Top_07_Green";
		case ResourcesManager.GameTexture.Male_Top_07_Red:
			return "Prefabs/Characters/Male/Tops/Male_Top_07_Red";
		case ResourcesManager.GameTexture.Male_Top_07_Yellow:
			return "Prefabs/Characters/Male/Tops/Male_Top_07_Yellow";
		// From here the paths leave Characters for Prefabs/GameUI. SlotSprites sits directly in
		// GameUI, while blackjack_lines is one folder deeper, in Blackjack. The folder is
		// capitalised and the file name is not, and both are copied as written.
		case ResourcesManager.GameTexture.SlotSprites:
			return "Prefabs/GameUI/SlotSprites";
		case ResourcesManager.GameTexture.blackjack_lines:
			return "Prefabs/GameUI/Blackjack/blackjack_lines";
		// back1 and back2 sit in Cards2D itself, one level above the four suit folders used by the
		// cases that follow.
		case ResourcesManager.GameTexture.back1:
			return "Prefabs/GameUI/Cards2D/back1";
		case ResourcesManager.GameTexture.back2:
			return "Prefabs/GameUI/Cards2D/back2";
		// Each suit folder holds thirteen members, named by a one-letter prefix and a number from
		// 1 to 13: c goes into Clubs, d into Diamonds, h into Hearts and s into Spades. The cases
		// run in text order, so c10 to c13 come straight after c1 and c2 follows them; this order
		// has no effect on matching. GetTexturePath(GameTexture.c12) returns
		// "Prefabs/GameUI/Cards2D/Clubs/c12".
		case ResourcesManager.GameTexture.c1:
			return "Prefabs/GameUI/Cards2D/Clubs/c1";
		case ResourcesManager.GameTexture.c10:
			return "Prefabs/GameUI/Cards2D/Clubs/c10";
		case ResourcesManager.GameTexture.c11:
			return "Prefabs/GameUI/Cards2D/Clubs/c11";
		case ResourcesManager.GameTexture.c12:
			return "Prefabs/GameUI/Cards2D/Clubs/c12";
		case ResourcesManager.GameTexture.c13:
			return "Prefabs/GameUI/Cards2D/Clubs/c13";
		case ResourcesManager.GameTexture.c2:
			return "Prefabs/GameUI/Cards2D/Clubs/c2";
		case ResourcesManager.GameTexture.c3:
			return "Prefabs/GameUI/Cards2D/Clubs/c3";
		case ResourcesManager.GameTexture.c4:
			return "Prefabs/GameUI/Cards2D/Clubs/c4";
		case ResourcesManager.GameTexture.c5:
			return "Prefabs/GameUI/Cards2D/Clubs/c5";
		case ResourcesManager.GameTexture.c6:
			return "Prefabs/GameUI/Cards2D/Clubs/c6";
		case ResourcesManager.GameTexture.c7:
			return "Prefabs/GameUI/Cards2D/Clubs/c7";
		case ResourcesManager.GameTexture.c8:
			return "Prefabs/GameUI/Cards2D/Clubs/c8";
		case ResourcesManager.GameTexture.c9:
			return "Prefabs/GameUI/Cards2D/Clubs/c9";
		// Diamonds repeat the Clubs layout with the prefix d: d7 gives
		// "Prefabs/GameUI/Cards2D/Diamonds/d7". The prefix letter and the folder must agree in any
		// new case.
		case ResourcesManager.GameTexture.d1:
			return "Prefabs/GameUI/Cards2D/Diamonds/d1";
		case ResourcesManager.GameTexture.d10:
			return "Prefabs/GameUI/Cards2D/Diamonds/d10";
		case ResourcesManager.GameTexture.d11:
			return "Prefabs/GameUI/Cards2D/Diamonds/d11";
		case ResourcesManager.GameTexture.d12:
			return "Prefabs/GameUI/Cards2D/Diamonds/d12";
		case ResourcesManager.GameTexture.d13:
			return "Prefabs/GameUI/Cards2D/Diamonds/d13";
		case ResourcesManager.GameTexture.d2:
			return "Prefabs/GameUI/Cards2D/Diamonds/d2";
		case ResourcesManager.GameTexture.d3:
			return "Prefabs/GameUI/Cards2D/Diamonds/d3";
		case ResourcesManager.GameTexture.d4:
			return "Prefabs/GameUI/Cards2D/Diamonds/d4";
		case ResourcesManager.GameTexture.d5:
			return "Prefabs/GameUI/Cards2D/Diamonds/d5";
		case ResourcesManager.GameTexture.d6:
			return "Prefabs/GameUI/Cards2D/Diamonds/d6";
		case ResourcesManager.GameTexture.d7:
			return "Prefabs/GameUI/Cards2D/Diamonds/d7";
		case ResourcesManager.GameTexture.d8:
			return "Prefabs/GameUI/Cards2D/Diamonds/d8";
		case ResourcesManager.GameTexture.d9:
			return "Prefabs/GameUI/Cards2D/Diamonds/d9";
		// The h members fill Hearts the same way, with thirteen cases in text order.
		case ResourcesManager.GameTexture.h1:
			return "Prefabs/GameUI/Cards2D/Hearts/h1";
		case ResourcesManager.GameTexture.h10:
			return "Prefabs/GameUI/Cards2D/Hearts/h10";
		case ResourcesManager.GameTexture.h11:
			return "Prefabs/GameUI/Cards2D/Hearts/h11";
		case ResourcesManager.GameTexture.h12:
			return "Prefabs/GameUI/Cards2D/Hearts/h12";
		case ResourcesManager.GameTexture.h13:
			return "Prefabs/GameUI/Cards2D/Hearts/h13";
		case ResourcesManager.GameTexture.h2:
			return "Prefabs/GameUI/Cards2D/Hearts/h2";
		case ResourcesManager.GameTexture.h3:
			return "Prefabs/GameUI/Cards2D/Hearts/h3";
		case ResourcesManager.GameTexture.h4:
			return "Prefabs/GameUI/Cards2D/Hearts/h4";
		case ResourcesManager.GameTexture.h5:
			return "Prefabs/GameUI/Cards2D/Hearts/h5";
		case ResourcesManager.GameTexture.h6:
			return "Prefabs/GameUI/Cards2D/Hearts/h6";
		case ResourcesManager.GameTexture.h7:
			return "Prefabs/GameUI/Cards2D/Hearts/h7";
		case ResourcesManager.GameTexture.h8:
			return "Prefabs/GameUI/Cards2D/Hearts/h8";
		case ResourcesManager.GameTexture.h9:
			return "Prefabs/GameUI/Cards2D/Hearts/h9";
		// The s members complete the fourth suit folder, Spades, again with thirteen cases from s1
		// to s13.
		case ResourcesManager.GameTexture.s1:
			return "Prefabs/GameUI/Cards2D/Spades/s1";
		case ResourcesManager.GameTexture.s10:
			return "Prefabs/GameUI/Cards2D/Spades/s10";
		case ResourcesManager.GameTexture.s11:
			return "Prefabs/GameUI/Cards2D/Spades/s11";
		case ResourcesManager.GameTexture.s12:
			return "Prefabs/GameUI/Cards2D/Spades/s12";
		case ResourcesManager.GameTexture.s13:
			return "Prefabs/GameUI/Cards2D/Spades/s13";
		case ResourcesManager.GameTexture.s2:
			return "Prefabs/GameUI/Cards2D/Spades/s2";
		case ResourcesManager.GameTexture.s3:
			return "Prefabs/GameUI/Cards2D/Spades/s3";
		case ResourcesManager.GameTexture.s4:
			return "Prefabs/GameUI/Cards2D/Spades/s4";
		case ResourcesManager.GameTexture.s5:
			return "Prefabs/GameUI/Cards2D/Spades/s5";
		case ResourcesManager.GameTexture.s6:
			return "Prefabs/GameUI/Cards2D/Spades/s6";
		case ResourcesManager.GameTexture.s7:
			return "Prefabs/GameUI/Cards2D/Spades/s7";
		case ResourcesManager.GameTexture.s8:
			return "Prefabs/GameUI/Cards2D/Spades/s8";
		case ResourcesManager.GameTexture.s9:
			return "Prefabs/GameUI/Cards2D/Spades/s9";
		// Lotto_1 to Lotto_20 use unpadded numbers and map into Prefabs/GameUI/Lotto. They are
		// separate from Lotto_01, Lotto_02 and Lotto_03 further down, which pad with a zero and
		// map to Textures/Shop Icons. Lotto_1 and Lotto_01 are different members with different
		// paths. Passing the wrong one returns the other folder without any error.
		case ResourcesManager.GameTexture.Lotto_1:
			return "Prefabs/GameUI/Lotto/Lotto_1";
		case ResourcesManager.GameTexture.Lotto_10:
			return "Prefabs/GameUI/Lotto/Lotto_10";
		case ResourcesManager.GameTexture.Lotto_11:
			return "Prefabs/GameUI/Lotto/Lotto_11";
		case ResourcesManager.GameTexture.Lotto_12:
			return "Prefabs/GameUI/Lotto/Lotto_12";
		case ResourcesManager.GameTexture.Lotto_13:
			return "Prefabs/GameUI/Lotto/Lotto_13";
		case ResourcesManager.GameTexture.Lotto_14:
			return "Prefabs/GameUI/Lotto/Lotto_14";
		case ResourcesManager.GameTexture.Lotto_15:
			return "Prefabs/GameUI/Lotto/Lotto_15";
		case ResourcesManager.GameTexture.Lotto_16:
			return "Prefabs/GameUI/Lotto/Lotto_16";
		case ResourcesManager.GameTexture.Lotto_17:
			return "Prefabs/GameUI/Lotto/Lotto_17";
		case ResourcesManager.GameTexture.Lotto_18:
			return "Prefabs/GameUI/Lotto/Lotto_18";
		case ResourcesManager.GameTexture.Lotto_19:
			return "Prefabs/GameUI/Lotto/Lotto_19";
		// Lotto_2 comes after Lotto_19, and Lotto_20 right after it, because the cases are in text
		// order. There are twenty cases in all, covering every number from 1 to 20.
		case ResourcesManager.GameTexture.Lotto_2:
			return "Prefabs/GameUI/Lotto/Lotto_2";
		case ResourcesManager.GameTexture.Lotto_20:
			return "Prefabs/GameUI/Lotto/Lotto_20";
		case ResourcesManager.GameTexture.Lotto_3:
			return "Prefabs/GameUI/Lotto/Lotto_3";
		case ResourcesManager.GameTexture.Lotto_4:
			return "Prefabs/GameUI/Lotto/Lotto_4";
		case ResourcesManager.GameTexture.Lotto_5:
			return "Prefabs/GameUI/Lotto/Lotto_5";
		case ResourcesManager.GameTexture.Lotto_6:
			return "Prefabs/GameUI/Lotto/Lotto_6";
		case ResourcesManager.GameTexture.Lotto_7:
			return "Prefabs/GameUI/Lotto/Lotto_7";
		case ResourcesManager.GameTexture.Lotto_8:
			return "Prefabs/GameUI/Lotto/Lotto_8";
		case ResourcesManager.GameTexture.Lotto_9:
			return "Prefabs/GameUI/Lotto/Lotto_9";
		// The eight pin_ball members map into Prefabs/GameUI/Pachinko, with the member name as the
		// file name. The numeric suffixes are only part of the name; this method does not read or
		// compare them.
		case ResourcesManager.GameTexture.pin_ball_1:
			return "Prefabs/GameUI/Pachinko/pin_ball_1";
		case ResourcesManager.GameTexture.pin_ball_100:
			return "Prefabs/GameUI/Pachinko/pin_ball_100";
		case ResourcesManager.GameTexture.pin_ball_1000:
			return "Prefabs/GameUI/Pachinko/pin_ball_1000";
		case ResourcesManager.GameTexture.pin_ball_10000:
			return "Prefabs/GameUI/Pachinko/pin_ball_10000";
		case ResourcesManager.GameTexture.pin_ball_50:
			return "Prefabs/GameUI/Pachinko/pin_ball_50";
		case ResourcesManager.GameTexture.pin_ball_500:
			return "Prefabs/GameUI/Pachinko/pin_ball_500";
		case ResourcesManager.GameTexture.pin_ball_5000:
			return "Prefabs/GameUI/Pachinko/pin_ball_5000";
		case ResourcesManager.GameTexture.pin_ball_50000:
			return "Prefabs/GameUI/Pachinko/pin_ball_50000";
		// Coin paths leave Prefabs and sit under Textures/Coins. The twenty coin members write
		// their suffixes in several forms: plain digits, a lowercase k or m, and one uppercase K
		// in coin5K. Each path copies the name exactly, so coin5K returns "Textures/Coins/coin5K"
		// while coin50k returns "Textures/Coins/coin50k".
		case ResourcesManager.GameTexture.coin1:
			return "Textures/Coins/coin1";
		case ResourcesManager.GameTexture.coin10:
			return "Textures/Coins/coin10";
		case ResourcesManager.GameTexture.coin100:
			return "Textures/Coins/coin100";
		case ResourcesManager.GameTexture.coin1000:
			return "Textures/Coins/coin1000";
		case ResourcesManager.GameTexture.coin100k:
			return "Textures/Coins/coin100k";
		case ResourcesManager.GameTexture.coin10k:
			return "Textures/Coins/coin10k";
		// coin10m and coin1m are the only members with an m suffix. Like the rest, they are listed
		// in text order, not by size.
		case ResourcesManager.GameTexture.coin10m:
			return "Textures/Coins/coin10m";
		case ResourcesManager.GameTexture.coin15:
			return "Textures/Coins/coin15";
		case ResourcesManager.GameTexture.coin150:
			return "Textures/Coins/coin150";
		case ResourcesManager.GameTexture.coin1m:
			return "Textures/Coins/coin1m";
		case ResourcesManager.GameTexture.coin20:
			return "Textures/Coins/coin20";
		case ResourcesManager.GameTexture.coin200:
			return "Textures/Coins/coin200";
		case ResourcesManager.GameTexture.coin25:
			return "Textures/Coins/coin25";
		case ResourcesManager.GameTexture.coin5:
			return "Textures/Coins/coin5";
		case ResourcesManager.GameTexture.coin50:
			return "Textures/Coins/coin50";
		case ResourcesManager.GameTexture.coin500:
			return "Textures/Coins/coin500";
		case ResourcesManager.GameTexture.coin500k:
			return "Textures/Coins/coin500k";
		case ResourcesManager.GameTexture.coin50k:
			return "Textures/Coins/coin50k";
		case ResourcesManager.GameTexture.coin5K:
			return "Textures/Coins/coin5K";
		case ResourcesManager.GameTexture.coin75:
			return "Textures/Coins/coin75";
		// Wall patterns live in Textures/Patterns. Models 01 to 06 have no colour word. Model 07
		// lists seven colours, 08 and 09 two each and 10 three, and one themed Christmas entry
		// closes the group. The pattern cases in Textures/UI near the end repeat these same model
		// and colour combinations, with spaced lowercase names.
		case ResourcesManager.GameTexture.WallPatterns_01:
			return "Textures/Patterns/WallPatterns_01";
		case ResourcesManager.GameTexture.WallPatterns_02:
			return "Textures/Patterns/WallPatterns_02";
		case ResourcesManager.GameTexture.WallPatterns_03:
			return "Textures/Patterns/WallPatterns_03";
		case ResourcesManager.GameTexture.WallPatterns_04:
			return "Textures/Patterns/WallPatterns_04";
		case ResourcesManager.GameTexture.WallPatterns_05:
			return "Textures/Patterns/WallPatterns_05";
		case ResourcesManager.GameTexture.WallPatterns_06:
			return "Textures/Patterns/WallPatterns_06";
		case ResourcesManager.GameTexture.WallPatterns_07_Blue:
			return "Textures/Patterns/WallPatterns_07_Blue";
		case ResourcesManager.GameTexture.WallPatterns_07_Cyan:
			return "Textures/Patterns/WallPatterns_07_Cyan";
		case ResourcesManager.GameTexture.WallPatterns_07_Green:
			return "Textures/Patterns/WallPatterns_07_Green";
		case ResourcesManager.GameTexture.WallPatterns_07_Grey:
			return "Textures/Patterns/WallPatterns_07_Grey";
		case ResourcesManager.GameTexture.WallPatterns_07_Orange:
			return "Textures/Patterns/WallPatterns_07_Orange";
		case ResourcesManager.GameTexture.WallPatterns_07_Purple:
			return "Textures/Patterns/WallPatterns_07_Purple";
		case ResourcesManager.GameTexture.WallPatterns_07_Red:
			return "Textures/Patterns/WallPatterns_07_Red";
		case ResourcesManager.GameTexture.WallPatterns_08_Grey:
			return "Textures/Patterns/WallPatterns_08_Grey";
		case ResourcesManager.GameTexture.WallPatterns_08_Purple:
			return "Textures/Patterns/WallPatterns_08_Purple";
		case ResourcesManager.GameTexture.WallPatterns_09_Blue:
			return "Textures/Patterns/WallPatterns_09_Blue";
		case ResourcesManager.GameTexture.WallPatterns_09_Orange:
			return "Textures/Patterns/WallPatterns_09_Orange";
		case ResourcesManager.GameTexture.WallPatterns_10_Green:
			return "Textures/Patterns/WallPatterns_10_Green";
		case ResourcesManager.GameTexture.WallPatterns_10_Orange:
			return "Textures/Patterns/WallPatterns_10_Orange";
		case ResourcesManager.GameTexture.WallPatterns_10_Pink:
			return "Textures/Patterns/WallPatterns_10_Pink";
		case ResourcesManager.GameTexture.WallPatterns_Themed_Christmas_01:
			return "Textures/Patterns/WallPatterns_Themed_Christmas_01";
		// FloorRooms members sit one folder deeper, in Textures/Patterns/FloorRoomsPatterns. They
		// are numbered 01 to 41 with two-digit padding and no gaps, and a themed Christmas entry
		// follows them. The padding keeps text order and numeric order the same, so these cases
		// read in sequence, unlike the card and Lotto groups.
		case ResourcesManager.GameTexture.FloorRooms_01:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_01";
		case ResourcesManager.GameTexture.FloorRooms_02:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_02";
		case ResourcesManager.GameTexture.FloorRooms_03:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_03";
		case ResourcesManager.GameTexture.FloorRooms_04:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_04";
		case ResourcesManager.GameTexture.FloorRooms_05:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_05";
		case ResourcesManager.GameTexture.FloorRooms_06:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_06";
		case ResourcesManager.GameTexture.FloorRooms_07:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_07";
		case ResourcesManager.GameTexture.FloorRooms_08:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_08";
		case ResourcesManager.GameTexture.FloorRooms_09:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_09";
		case ResourcesManager.GameTexture.FloorRooms_10:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_10";
		case ResourcesManager.GameTexture.FloorRooms_11:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_11";
		case ResourcesManager.GameTexture.FloorRooms_12:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_12";
		case ResourcesManager.GameTexture.FloorRooms_13:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_13";
		case ResourcesManager.GameTexture.FloorRooms_14:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_14";
		case ResourcesManager.GameTexture.FloorRooms_15:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_15";
		case ResourcesManager.GameTexture.FloorRooms_16:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_16";
		case ResourcesManager.GameTexture.FloorRooms_17:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_17";
		case ResourcesManager.GameTexture.FloorRooms_18:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_18";
		case ResourcesManager.GameTexture.FloorRooms_19:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_19";
		case ResourcesManager.GameTexture.FloorRooms_20:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_20";
		case ResourcesManager.GameTexture.FloorRooms_21:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_21";
		case ResourcesManager.GameTexture.FloorRooms_22:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_22";
		case ResourcesManager.GameTexture.FloorRooms_23:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_23";
		case ResourcesManager.GameTexture.FloorRooms_24:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_24";
		case ResourcesManager.GameTexture.FloorRooms_25:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_25";
		case ResourcesManager.GameTexture.FloorRooms_26:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_26";
		case ResourcesManager.GameTexture.FloorRooms_27:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_27";
		case ResourcesManager.GameTexture.FloorRooms_28:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_28";
		case ResourcesManager.GameTexture.FloorRooms_29:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_29";
		case ResourcesManager.GameTexture.FloorRooms_30:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_30";
		case ResourcesManager.GameTexture.FloorRooms_31:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_31";
		case ResourcesManager.GameTexture.FloorRooms_32:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_32";
		case ResourcesManager.GameTexture.FloorRooms_33:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_33";
		case ResourcesManager.GameTexture.FloorRooms_34:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_34";
		case ResourcesManager.GameTexture.FloorRooms_35:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_35";
		case ResourcesManager.GameTexture.FloorRooms_36:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_36";
		case ResourcesManager.GameTexture.FloorRooms_37:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_37";
		case ResourcesManager.GameTexture.FloorRooms_38:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_38";
		case ResourcesManager.GameTexture.FloorRooms_39:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_39";
		case ResourcesManager.GameTexture.FloorRooms_40:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_40";
		case ResourcesManager.GameTexture.FloorRooms_41:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_41";
		// The themed entry uses the word Themed before Christmas. The matching FloorPattern entry
		// in Textures/UI does not, so the two Christmas names are not interchangeable.
		case ResourcesManager.GameTexture.FloorRooms_Themed_Christmas_01:
			return "Textures/Patterns/FloorRoomsPatterns/FloorRooms_Themed_Christmas_01";
		// Money and Scratch are the only two members mapped to Textures/Rewards.
		case ResourcesManager.GameTexture.Money:
			return "Textures/Rewards/Money";
		case ResourcesManager.GameTexture.Scratch:
			return "Textures/Rewards/Scratch";
		// The Shop Icons folder name contains a space, which is kept in every path from here to
		// YahtzeeTable_03: Ace_of_spades_key returns "Textures/Shop Icons/Ace_of_spades_key". In
		// this folder the file name is the member name, except where the file name holds a hyphen.
		case ResourcesManager.GameTexture.Ace_of_spades_key:
			return "Textures/Shop Icons/Ace_of_spades_key";
		case ResourcesManager.GameTexture.Armchair_Beige:
			return "Textures/Shop Icons/Armchair_Beige";
		case ResourcesManager.GameTexture.Armchair_Blue:
			return "Textures/Shop Icons/Armchair_Blue";
		case ResourcesManager.GameTexture.Armchair_Cyan:
			return "Textures/Shop Icons/Armchair_Cyan";
		case ResourcesManager.GameTexture.Armchair_Green:
			return "Textures/Shop Icons/Armchair_Green";
		// Armchair_LuxGreen is one place where the member name and the file name differ. The
		// identifier cannot hold a hyphen, so the path reads "Armchair_Lux-Green".
		// RelaxArmchair_LuxRed, Sofa_4seat_LuxPurple and every SofaZ member are handled the same
		// way.
		case ResourcesManager.GameTexture.Armchair_LuxGreen:
			return "Textures/Shop Icons/Armchair_Lux-Green";
		case ResourcesManager.GameTexture.Armchair_Magenta:
			return "Textures/Shop Icons/Armchair_Magenta";
		case ResourcesManager.GameTexture.Armchair_Orange:
			return "Textures/Shop Icons/Armchair_Orange";
		case ResourcesManager.GameTexture.Armchair_Red:
			return "Textures/Shop Icons/Armchair_Red";
		case ResourcesManager.GameTexture.Baccarat_01:
			return "Textures/Shop Icons/Baccarat_01";
		case ResourcesManager.GameTexture.Baccarat_02:
			return "Textures/Shop Icons/Baccarat_02";
		case ResourcesManager.GameTexture.Baccarat_03:
			return "Textures/Shop Icons/Baccarat_03";
		case ResourcesManager.GameTexture.Bar_01:
			return "Textures/Shop Icons/Bar_01";
		case ResourcesManager.GameTexture.Bar_02:
			return "Textures/Shop Icons/Bar_02";
		case ResourcesManager.GameTexture.Bar_03:
			return "Textures/Shop Icons/Bar_03";
		case ResourcesManager.GameTexture.Bar_04:
			return "Textures/Shop Icons/Bar_04";
		case ResourcesManager.GameTexture.Bar_05:
			return "Textures/Shop Icons/Bar_05";
		case ResourcesManager.GameTexture.Bingo_game_01:
			return "Textures/Shop Icons/Bingo_game_01";
		case ResourcesManager.GameTexture.Bingo_game_02:
			return "Textures/Shop Icons/Bingo_game_02";
		// Capitalisation in this folder is not uniform. Bingo_game_01 and Bingo_game_02 use a
		// lowercase game, while Bingo_Game_03 uses an uppercase one; candlestick_01 and
		// fountain_02 also differ from their numbered neighbours. Each literal copies its own
		// member's casing. The member and the literal are separate text, so changing one leaves
		// the other as it was.
		case ResourcesManager.GameTexture.Bingo_Game_03:
			return "Textures/Shop Icons/Bingo_Game_03";
		case ResourcesManager.GameTexture.Bin_01:
			return "Textures/Shop Icons/Bin_01";
		case ResourcesManager.GameTexture.Blackjack_01:
			return "Textures/Shop Icons/Blackjack_01";
		case ResourcesManager.GameTexture.Blackjack_02:
			return "Textures/Shop Icons/Blackjack_02";
		case ResourcesManager.GameTexture.Blackjack_03:
			return "Textures/Shop Icons/Blackjack_03";
		case ResourcesManager.GameTexture.BuffetTable_Big_01:
			return "Textures/Shop Icons/BuffetTable_Big_01";
		// BuffetTable_Big_01 and BuffetTable_big_02 differ in the case of big, and
		// BuffetTable_Swan has no number. All three paths keep their own spelling.
		case ResourcesManager.GameTexture.BuffetTable_big_02:
			return "Textures/Shop Icons/BuffetTable_big_02";
		case ResourcesManager.GameTexture.BuffetTable_Swan:
			return "Textures/Shop Icons/BuffetTable_Swan";
		case ResourcesManager.GameTexture.candlestick_01:
			return "Textures/Shop Icons/candlestick_01";
		case ResourcesManager.GameTexture.Candlestick_02:
			return "Textures/Shop Icons/Candlestick_02";
		case ResourcesManager.GameTexture.CandyCane:
			return "Textures/Shop Icons/CandyCane";
		// Carpet members are named by size, then model 01, then colour. There are six sizes (1X2,
		// 1X4, 2X2, 2X3, 2X4 and 3X3), each in the same six colours: Blue, Cyan, Green, Purple,
		// Red and Yellow. That gives thirty-six cases, all in Shop Icons, such as "Textures/Shop
		// Icons/Carpet_2X3_01_Green".
		case ResourcesManager.GameTexture.Carpet_1X2_01_Blue:
			return "Textures/Shop Icons/Carpet_1X2_01_Blue";
		case ResourcesManager.GameTexture.Carpet_1X2_01_Cyan:
			return "Textures/Shop Icons/Carpet_1X2_01_Cyan";
		case ResourcesManager.GameTexture.Carpet_1X2_01_Green:
			return "Textures/Shop Icons/Carpet_1X2_01_Green";
		case ResourcesManager.GameTexture.Carpet_1X2_01_Purple:
			return "Textures/Shop Icons/Carpet_1X2_01_Purple";
		case ResourcesManager.GameTexture.Carpet_1X2_01_Red:
			return "Textures/Shop Icons/Carpet_1X2_01_Red";
		case ResourcesManager.GameTexture.Carpet_1X2_01_Yellow:
			return "Textures/Shop Icons/Carpet_1X2_01_Yellow";
		case ResourcesManager.GameTexture.Carpet_1X4_01_Blue:
			return "Textures/Shop Icons/Carpet_1X4_01_Blue";
		case ResourcesManager.GameTexture.Carpet_1X4_01_Cyan:
			return "Textures/Shop Icons/Carpet_1X4_01_Cyan";
		case ResourcesManager.GameTexture.Carpet_1X4_01_Green:
			return "Textures/Shop Icons/Carpet_1X4_01_Green";
		case ResourcesManager.GameTexture.Carpet_1X4_01_Purple:
			return "Textures/Shop Icons/Carpet_1X4_01_Purple";
		case ResourcesManager.GameTexture.Carpet_1X4_01_Red:
			return "Textures/Shop Icons/Carpet_1X4_01_Red";
		case ResourcesManager.GameTexture.Carpet_1X4_01_Yellow:
			return "Textures/Shop Icons/Carpet_1X4_01_Yellow";
		case ResourcesManager.GameTexture.Carpet_2X2_01_Blue:
			return "Textures/Shop Icons/Carpet_2X2_01_Blue";
		case ResourcesManager.GameTexture.Carpet_2X2_01_Cyan:
			return "Textures/Shop Icons/Carpet_2X2_01_Cyan";
		case ResourcesManager.GameTexture.Carpet_2X2_01_Green:
			return "Textures/Shop Icons/Carpet_2X2_01_Green";
		case ResourcesManager.GameTexture.Carpet_2X2_01_Purple:
			return "Textures/Shop Icons/Carpet_2X2_01_Purple";
		case ResourcesManager.GameTexture.Carpet_2X2_01_Red:
			return "Textures/Shop Icons/Carpet_2X2_01_Red";
		case ResourcesManager.GameTexture.Carpet_2X2_01_Yellow:
			return "Textures/Shop Icons/Carpet_2X2_01_Yellow";
		case ResourcesManager.GameTexture.Carpet_2X3_01_Blue:
			return "Textures/Shop Icons/Carpet_2X3_01_Blue";
		case ResourcesManager.GameTexture.Carpet_2X3_01_Cyan:
			return "Textures/Shop Icons/Carpet_2X3_01_Cyan";
		case ResourcesManager.GameTexture.Carpet_2X3_01_Green:
			return "Textures/Shop Icons/Carpet_2X3_01_Green";
		case ResourcesManager.GameTexture.Carpet_2X3_01_Purple:
			return "Textures/Shop Icons/Carpet_2X3_01_Purple";
		case ResourcesManager.GameTexture.Carpet_2X3_01_Red:
			return "Textures/Shop Icons/Carpet_2X3_01_Red";
		case ResourcesManager.GameTexture.Carpet_2X3_01_Yellow:
			return "Textures/Shop Icons/Carpet_2X3_01_Yellow";
		case ResourcesManager.GameTexture.Carpet_2X4_01_Blue:
			return "Textures/Shop Icons/Carpet_2X4_01_Blue";
		case ResourcesManager.GameTexture.Carpet_2X4_01_Cyan:
			return "Textures/Shop Icons/Carpet_2X4_01_Cyan";
		case ResourcesManager.GameTexture.Carpet_2X4_01_Green:
			return "Textures/Shop Icons/Carpet_2X4_01_Green";
		case ResourcesManager.GameTexture.Carpet_2X4_01_Purple:
			return "Textures/Shop Icons/Carpet_2X4_01_Purple";
		case ResourcesManager.GameTexture.Carpet_2X4_01_Red:
			return "Textures/Shop Icons/Carpet_2X4_01_Red";
		case ResourcesManager.GameTexture.Carpet_2X4_01_Yellow:
			return "Textures/Shop Icons/Carpet_2X4_01_Yellow";
		case ResourcesManager.GameTexture.Carpet_3X3_01_Blue:
			return "Textures/Shop Icons/Carpet_3X3_01_Blue";
		case ResourcesManager.GameTexture.Carpet_3X3_01_Cyan:
			return "Textures/Shop Icons/Carpet_3X3_01_Cyan";
		case ResourcesManager.GameTexture.Carpet_3X3_01_Green:
			return "Textures/Shop Icons/Carpet_3X3_01_Green";
		case ResourcesManager.GameTexture.Carpet_3X3_01_Purple:
			return "Textures/Shop Icons/Carpet_3X3_01_Purple";
		case ResourcesManager.GameTexture.Carpet_3X3_01_Red:
			return "Textures/Shop Icons/Carpet_3X3_01_Red";
		case ResourcesManager.GameTexture.Carpet_3X3_01_Yellow:
			return "Textures/Shop Icons/Carpet_3X3_01_Yellow";
		case ResourcesManager.GameTexture.Cashier:
			return "Textures/Shop Icons/Cashier";
		// Chair models 01 to 03 share Beige, Blue, Cyan, Green, Magenta, Orange and Red. Only
		// model 02 adds Purple, so it has eight cases against seven for the others.
		case ResourcesManager.GameTexture.Chair_01_Beige:
			return "Textures/Shop Icons/Chair_01_Beige";
		case ResourcesManager.GameTexture.Chair_01_Blue:
			return "Textures/Shop Icons/Chair_01_Blue";
		case ResourcesManager.GameTexture.Chair_01_Cyan:
			return "Textures/Shop Icons/Chair_01_Cyan";
		case ResourcesManager.GameTexture.Chair_01_Green:
			return "Textures/Shop Icons/Chair_01_Green";
		case ResourcesManager.GameTexture.Chair_01_Magenta:
			return "Textures/Shop Icons/Chair_01_Magenta";
		case ResourcesManager.GameTexture.Chair_01_Orange:
			return "Textures/Shop Icons/Chair_01_Orange";
		case ResourcesManager.GameTexture.Chair_01_Red:
			return "Textures/Shop Icons/Chair_01_Red";
		case ResourcesManager.GameTexture.Chair_02_Beige:
			return "Textures/Shop Icons/Chair_02_Beige";
		case ResourcesManager.GameTexture.Chair_02_Blue:
			return "Textures/Shop Icons/Chair_02_Blue";
		case ResourcesManager.GameTexture.Chair_02_Cyan:
			return "Textures/Shop Icons/Chair_02_Cyan";
		case ResourcesManager.GameTexture.Chair_02_Green:
			return "Textures/Shop Icons/Chair_02_Green";
		case ResourcesManager.GameTexture.Chair_02_Magenta:
			return "Textures/Shop Icons/Chair_02_Magenta";
		case ResourcesManager.GameTexture.Chair_02_Orange:
			return "Textures/Shop Icons/Chair_02_Orange";
		case ResourcesManager.GameTexture.Chair_02_Purple:
			return "Textures/Shop Icons/Chair_02_Purple";
		case ResourcesManager.GameTexture.Chair_02_Red:
			return "Textures/Shop Icons/Chair_02_Red";
		case ResourcesManager.GameTexture.Chair_03_Beige:
			return "Textures/Shop Icons/Chair_03_Beige";
		case ResourcesManager.GameTexture.Chair_03_Blue:
			return "Textures/Shop Icons/Chair_03_Blue";
		case ResourcesManager.GameTexture.Chair_03_Cyan:
			return "Textures/Shop Icons/Chair_03_Cyan";
		case ResourcesManager.GameTexture.Chair_03_Green:
			return "Textures/Shop Icons/Chair_03_Green";
		case ResourcesManager.GameTexture.Chair_03_Magenta:
			return "Textures/Shop Icons/Chair_03_Magenta";
		case ResourcesManager.GameTexture.Chair_03_Orange:
			return "Textures/Shop Icons/Chair_03_Orange";
		case ResourcesManager.GameTexture.Chair_03_Red:
			return "Textures/Shop Icons/Chair_03_Red";
		case ResourcesManager.GameTexture.Chocolate_Fountain_01:
			return "Textures/Shop Icons/Chocolate_Fountain_01";
		case ResourcesManager.GameTexture.ChristmasTree:
			return "Textures/Shop Icons/ChristmasTree";
		case ResourcesManager.GameTexture.ClawMachine_Orange:
			return "Textures/Shop Icons/ClawMachine_Orange";
		case ResourcesManager.GameTexture.ClawMachine_Purple:
			return "Textures/Shop Icons/ClawMachine_Purple";
		case ResourcesManager.GameTexture.ClawMachine_Red:
			return "Textures/Shop Icons/ClawMachine_Red";
		case ResourcesManager.GameTexture.Coffee_Table_01:
			return "Textures/Shop Icons/Coffee_Table_01";
		case ResourcesManager.GameTexture.Coffee_Table_02:
			return "Textures/Shop Icons/Coffee_Table_02";
		// The column members are numbered from 03 to 07, all lowercase, and each maps to its own
		// file name in Shop Icons.
		case ResourcesManager.GameTexture.column_03:
			return "Textures/Shop Icons/column_03";
		case ResourcesManager.GameTexture.column_04:
			return "Textures/Shop Icons/column_04";
		case ResourcesManager.GameTexture.column_05:
			return "Textures/Shop Icons/column_05";
		case ResourcesManager.GameTexture.column_06:
			return "Textures/Shop Icons/column_06";
		case ResourcesManager.GameTexture.column_07:
			return "Textures/Shop Icons/column_07";
		case ResourcesManager.GameTexture.Craps_01:
			return "Textures/Shop Icons/Craps_01";
		case ResourcesManager.GameTexture.Craps_02:
			return "Textures/Shop Icons/Craps_02";
		case ResourcesManager.GameTexture.Craps_03:
			return "Textures/Shop Icons/Craps_03";
		case ResourcesManager.GameTexture.Cupcake_Table_01:
			return "Textures/Shop Icons/Cupcake_Table_01";
		case ResourcesManager.GameTexture.Door_01:
			return "Textures/Shop Icons/Door_01";
		case ResourcesManager.GameTexture.Door_02:
			return "Textures/Shop Icons/Door_02";
		case ResourcesManager.GameTexture.Door_03:
			return "Textures/Shop Icons/Door_03";
		case ResourcesManager.GameTexture.Door_04:
			return "Textures/Shop Icons/Door_04";
		case ResourcesManager.GameTexture.Door_05:
			return "Textures/Shop Icons/Door_05";
		case ResourcesManager.GameTexture.Fantasy_football_01:
			return "Textures/Shop Icons/Fantasy_football_01";
		case ResourcesManager.GameTexture.Fantasy_football_02:
			return "Textures/Shop Icons/Fantasy_football_02";
		case ResourcesManager.GameTexture.Fantasy_football_03:
			return "Textures/Shop Icons/Fantasy_football_03";
		case ResourcesManager.GameTexture.Fountain_01:
			return "Textures/Shop Icons/Fountain_01";
		case ResourcesManager.GameTexture.fountain_02:
			return "Textures/Shop Icons/fountain_02";
		case ResourcesManager.GameTexture.Game_Box_01:
			return "Textures/Shop Icons/Game_Box_01";
		case ResourcesManager.GameTexture.Game_Box_02:
			return "Textures/Shop Icons/Game_Box_02";
		case ResourcesManager.GameTexture.Game_Box_03:
			return "Textures/Shop Icons/Game_Box_03";
		case ResourcesManager.GameTexture.Glass_Bar_02:
			return "Textures/Shop Icons/Glass_Bar_02";
		case ResourcesManager.GameTexture.Globe_01:
			return "Textures/Shop Icons/Globe_01";
		case ResourcesManager.GameTexture.Golden_Bar:
			return "Textures/Shop Icons/Golden_Bar";
		case ResourcesManager.GameTexture.HandDryer_01:
			return "Textures/Shop Icons/HandDryer_01";
		case ResourcesManager.GameTexture.Keno_Table_01:
			return "Textures/Shop Icons/Keno_Table_01";
		case ResourcesManager.GameTexture.Keno_Table_02:
			return "Textures/Shop Icons/Keno_Table_02";
		case ResourcesManager.GameTexture.Keno_Table_03:
			return "Textures/Shop Icons/Keno_Table_03";
		// Lamp_01 has no colour word. Models 02 and 03 use Beige, Blue, Cyan, Green, Magenta,
		// Orange and Red. Model 04 drops Beige and Orange and adds Purple. Model 05 keeps Orange
		// and has Purple as well. Model 06 has only Cyan, Green and Yellow.
		case ResourcesManager.GameTexture.Lamp_01:
			return "Textures/Shop Icons/Lamp_01";
		case ResourcesManager.GameTexture.Lamp_02_Beige:
			return "Textures/Shop Icons/Lamp_02_Beige";
		case ResourcesManager.GameTexture.Lamp_02_Blue:
			return "Textures/Shop Icons/Lamp_02_Blue";
		case ResourcesManager.GameTexture.Lamp_02_Cyan:
			return "Textures/Shop Icons/Lamp_02_Cyan";
		case ResourcesManager.GameTexture.Lamp_02_Green:
			return "Textures/Shop Icons/Lamp_02_Green";
		case ResourcesManager.GameTexture.Lamp_02_Magenta:
			return "Textures/Shop Icons/Lamp_02_Magenta";
		case ResourcesManager.GameTexture.Lamp_02_Orange:
			return "Textures/Shop Icons/Lamp_02_Orange";
		case ResourcesManager.GameTexture.Lamp_02_Red:
			return "Textures/Shop Icons/Lamp_02_Red";
		case ResourcesManager.GameTexture.Lamp_03_Beige:
			return "Textures/Shop Icons/Lamp_03_Beige";
		case ResourcesManager.GameTexture.Lamp_03_Blue:
			return "Textures/Shop Icons/Lamp_03_Blue";
		case ResourcesManager.GameTexture.Lamp_03_Cyan:
			return "Textures/Shop Icons/Lamp_03_Cyan";
		case ResourcesManager.GameTexture.Lamp_03_Green:
			return "Textures/Shop Icons/Lamp_03_Green";
		case ResourcesManager.GameTexture.Lamp_03_Magenta:
			return "Textures/Shop Icons/Lamp_03_Magenta";
		case ResourcesManager.GameTexture.Lamp_03_Orange:
			return "Textures/Shop Icons/Lamp_03_Orange";
		case ResourcesManager.GameTexture.Lamp_03_Red:
			return "Textures/Shop Icons/Lamp_03_Red";
		case ResourcesManager.GameTexture.Lamp_04_Blue:
			return "Textures/Shop Icons/Lamp_04_Blue";
		case ResourcesManager.GameTexture.Lamp_04_Cyan:
			return "Textures/Shop Icons/Lamp_04_Cyan";
		case ResourcesManager.GameTexture.Lamp_04_Green:
			return "Textures/Shop Icons/Lamp_04_Green";
		case ResourcesManager.GameTexture.Lamp_04_Magenta:
			return "Textures/Shop Icons/Lamp_04_Magenta";
		case ResourcesManager.GameTexture.Lamp_04_Purple:
			return "Textures/Shop Icons/Lamp_04_Purple";
		case ResourcesManager.GameTexture.Lamp_04_Red:
			return "Textures/Shop Icons/Lamp_04_Red";
		case ResourcesManager.GameTexture.Lamp_05_Blue:
			return "Textures/Shop Icons/Lamp_05_Blue";
		case ResourcesManager.GameTexture.Lamp_05_Cyan:
			return "Textures/Shop Icons/Lamp_05_Cyan";
		case ResourcesManager.GameTexture.Lamp_05_Green:
			return "Textures/Shop Icons/Lamp_05_Green";
		case ResourcesManager.GameTexture.Lamp_05_Magenta:
			return "Textures/Shop Icons/Lamp_05_Magenta";
		case ResourcesManager.GameTexture.Lamp_05_Orange:
			return "Textures/Shop Icons/Lamp_05_Orange";
		case ResourcesManager.GameTexture.Lamp_05_Purple:
			return "Textures/Shop Icons/Lamp_05_Purple";
		case ResourcesManager.GameTexture.Lamp_05_Red:
			return "Textures/Shop Icons/Lamp_05_Red";
		case ResourcesManager.GameTexture.Lamp_06_Cyan:
			return "Textures/Shop Icons/Lamp_06_Cyan";
		case ResourcesManager.GameTexture.Lamp_06_Green:
			return "Textures/Shop Icons/Lamp_06_Green";
		case ResourcesManager.GameTexture.Lamp_06_Yellow:
			return "Textures/Shop Icons/Lamp_06_Yellow";
		// These three Lotto members are zero-padded and map into Shop Icons, unlike Lotto_1 to
		// Lotto_20, which map into Prefabs/GameUI/Lotto. Lotto_01 returns "Textures/Shop
		// Icons/Lotto_01".
		case ResourcesManager.GameTexture.Lotto_01:
			return "Textures/Shop Icons/Lotto_01";
		case ResourcesManager.GameTexture.Lotto_02:
			return "Textures/Shop Icons/Lotto_02";
		case ResourcesManager.GameTexture.Lotto_03:
			return "Textures/Shop Icons/Lotto_03";
		case ResourcesManager.GameTexture.Lucky_Bet_01:
			return "Textures/Shop Icons/Lucky_Bet_01";
		case ResourcesManager.GameTexture.Lucky_Bet_02_Blue:
			return "Textures/Shop Icons/Lucky_Bet_02_Blue";
		case ResourcesManager.GameTexture.Lucky_Bet_02_Cyan:
			return "Textures/Shop Icons/Lucky_Bet_02_Cyan";
		case ResourcesManager.GameTexture.Lucky_Bet_02_Green:
			return "Textures/Shop Icons/Lucky_Bet_02_Green";
		case ResourcesManager.GameTexture.Luxury_Bar:
			return "Textures/Shop Icons/Luxury_Bar";
		case ResourcesManager.GameTexture.Menu_Board_01:
			return "Textures/Shop Icons/Menu_Board_01";
		case ResourcesManager.GameTexture.Mirror_01:
			return "Textures/Shop Icons/Mirror_01";
		case ResourcesManager.GameTexture.Pachinko_01_Blue:
			return "Textures/Shop Icons/Pachinko_01_Blue";
		case ResourcesManager.GameTexture.Pachinko_01_Magenta:
			return "Textures/Shop Icons/Pachinko_01_Magenta";
		case ResourcesManager.GameTexture.Pachinko_01_Orange:
			return "Textures/Shop Icons/Pachinko_01_Orange";
		case ResourcesManager.GameTexture.Pachinko_02:
			return "Textures/Shop Icons/Pachinko_02";
		case ResourcesManager.GameTexture.Pachinko_03:
			return "Textures/Shop Icons/Pachinko_03";
		case ResourcesManager.GameTexture.Pai_gow_poker_01:
			return "Textures/Shop Icons/Pai_gow_poker_01";
		case ResourcesManager.GameTexture.Pai_gow_poker_02:
			return "Textures/Shop Icons/Pai_gow_poker_02";
		case ResourcesManager.GameTexture.Pai_gow_poker_03:
			return "Textures/Shop Icons/Pai_gow_poker_03";
		case ResourcesManager.GameTexture.Pillar:
			return "Textures/Shop Icons/Pillar";
		case ResourcesManager.GameTexture.Pinball_01:
			return "Textures/Shop Icons/Pinball_01";
		case ResourcesManager.GameTexture.Pinball_02:
			return "Textures/Shop Icons/Pinball_02";
		case ResourcesManager.GameTexture.Pinball_03:
			return "Textures/Shop Icons/Pinball_03";
		case ResourcesManager.GameTexture.Pinball_04:
			return "Textures/Shop Icons/Pinball_04";
		// PlantA breaks the numbered pattern of the Plant members. It has no underscore in its
		// file name, and the numbered Plant cases run from 02 to 11.
		case ResourcesManager.GameTexture.PlantA:
			return "Textures/Shop Icons/PlantA";
		case ResourcesManager.GameTexture.Plant_02:
			return "Textures/Shop Icons/Plant_02";
		case ResourcesManager.GameTexture.Plant_03:
			return "Textures/Shop Icons/Plant_03";
		case ResourcesManager.GameTexture.Plant_04:
			return "Textures/Shop Icons/Plant_04";
		case ResourcesManager.GameTexture.Plant_05:
			return "Textures/Shop Icons/Plant_05";
		case ResourcesManager.GameTexture.Plant_06:
			return "Textures/Shop Icons/Plant_06";
		case ResourcesManager.GameTexture.Plant_07:
			return "Textures/Shop Icons/Plant_07";
		case ResourcesManager.GameTexture.Plant_08:
			return "Textures/Shop Icons/Plant_08";
		case ResourcesManager.GameTexture.Plant_09:
			return "Textures/Shop Icons/Plant_09";
		case ResourcesManager.GameTexture.Plant_10:
			return "Textures/Shop Icons/Plant_10";
		case ResourcesManager.GameTexture.Plant_11:
			return "Textures/Shop Icons/Plant_11";
		case ResourcesManager.GameTexture.plate_01:
			return "Textures/Shop Icons/plate_01";
		case ResourcesManager.GameTexture.plate_02:
			return "Textures/Shop Icons/plate_02";
		case ResourcesManager.GameTexture.Poker_01:
			return "Textures/Shop Icons/Poker_01";
		case ResourcesManager.GameTexture.Poker_02:
			return "Textures/Shop Icons/Poker_02";
		case ResourcesManager.GameTexture.Poker_03:
			return "Textures/Shop Icons/Poker_03";
		case ResourcesManager.GameTexture.Poker_Round_01_Blue:
			return "Textures/Shop Icons/Poker_Round_01_Blue";
		case ResourcesManager.GameTexture.Poker_Round_01_Purple:
			return "Textures/Shop Icons/Poker_Round_01_Purple";
		case ResourcesManager.GameTexture.ReceptionStand_01:
			return "Textures/Shop Icons/ReceptionStand_01";
		case ResourcesManager.GameTexture.RelaxArmchair_Blue:
			return "Textures/Shop Icons/RelaxArmchair_Blue";
		case ResourcesManager.GameTexture.RelaxArmchair_Brown:
			return "Textures/Shop Icons/RelaxArmchair_Brown";
		case ResourcesManager.GameTexture.RelaxArmchair_LuxRed:
			return "Textures/Shop Icons/RelaxArmchair_Lux-Red";
		case ResourcesManager.GameTexture.Resize_Arrow:
			return "Textures/Shop Icons/Resize_Arrow";
		case ResourcesManager.GameTexture.RouletteTable_01_Cyan:
			return "Textures/Shop Icons/RouletteTable_01_Cyan";
		case ResourcesManager.GameTexture.RouletteTable_01_Green:
			return "Textures/Shop Icons/RouletteTable_01_Green";
		case ResourcesManager.GameTexture.RouletteTable_01_Red:
			return "Textures/Shop Icons/RouletteTable_01_Red";
		case ResourcesManager.GameTexture.RouletteTable_02:
			return "Textures/Shop Icons/RouletteTable_02";
		case ResourcesManager.GameTexture.RouletteTable_03:
			return "Textures/Shop Icons/RouletteTable_03";
		case ResourcesManager.GameTexture.SantaSleigh:
			return "Textures/Shop Icons/SantaSleigh";
		case ResourcesManager.GameTexture.SantaStatue:
			return "Textures/Shop Icons/SantaStatue";
		case ResourcesManager.GameTexture.Snowglobe:
			return "Textures/Shop Icons/Snowglobe";
		// SofaZ members become Sofa-Z in the path: SofaZ_01_Red returns "Textures/Shop
		// Icons/Sofa-Z_01_Red". The other sofa groups below, Sofa_4seat, Sofa_Arch_01 and
		// Sofa_Corner_01, keep underscores, apart from the Lux-Purple entry.
		case ResourcesManager.GameTexture.SofaZ_01_Beige:
			return "Textures/Shop Icons/Sofa-Z_01_Beige";
		case ResourcesManager.GameTexture.SofaZ_01_Blue:
			return "Textures/Shop Icons/Sofa-Z_01_Blue";
		case ResourcesManager.GameTexture.SofaZ_01_Cyan:
			return "Textures/Shop Icons/Sofa-Z_01_Cyan";
		case ResourcesManager.GameTexture.SofaZ_01_Green:
			return "Textures/Shop Icons/Sofa-Z_01_Green";
		case ResourcesManager.GameTexture.SofaZ_01_Magenta:
			return "Textures/Shop Icons/Sofa-Z_01_Magenta";
		case ResourcesManager.GameTexture.SofaZ_01_Orange:
			return "Textures/Shop Icons/Sofa-Z_01_Orange";
		case ResourcesManager.GameTexture.SofaZ_01_Red:
			return "Textures/Shop Icons/Sofa-Z_01_Red";
		case ResourcesManager.GameTexture.Sofa_4seat_Beige:
			return "Textures/Shop Icons/Sofa_4seat_Beige";
		case ResourcesManager.GameTexture.Sofa_4seat_Blue:
			return "Textures/Shop Icons/Sofa_4seat_Blue";
		case ResourcesManager.GameTexture.Sofa_4seat_Cyan:
			return "Textures/Shop Icons/Sofa_4seat_Cyan";
		case ResourcesManager.GameTexture.Sofa_4seat_Green:
			return "Textures/Shop Icons/Sofa_4seat_Green";
		case ResourcesManager.GameTexture.Sofa_4seat_LuxPurple:
			return "Textures/Shop Icons/Sofa_4seat_Lux-Purple";
		case ResourcesManager.GameTexture.Sofa_4seat_Magenta:
			return "Textures/Shop Icons/Sofa_4seat_Magenta";
		case ResourcesManager.GameTexture.Sofa_4seat_Orange:
			return "Textures/Shop Icons/Sofa_4seat_Orange";
		case ResourcesManager.GameTexture.Sofa_4seat_Red:
			return "Textures/Shop Icons/Sofa_4seat_Red";
		case ResourcesManager.GameTexture.Sofa_Arch_01_Beige:
			return "Textures/Shop Icons/Sofa_Arch_01_Beige";
		case ResourcesManager.GameTexture.Sofa_Arch_01_Blue:
			return "Textures/Shop Icons/Sofa_Arch_01_Blue";
		case ResourcesManager.GameTexture.Sofa_Arch_01_Cyan:
			return "Textures/Shop Icons/Sofa_Arch_01_Cyan";
		case ResourcesManager.GameTexture.Sofa_Arch_01_Green:
			return "Textures/Shop Icons/Sofa_Arch_01_Green";
		case ResourcesManager.GameTexture.Sofa_Arch_01_Magenta:
			return "Textures/Shop Icons/Sofa_Arch_01_Magenta";
		case ResourcesManager.GameTexture.Sofa_Arch_01_Orange:
			return "Textures/Shop Icons/Sofa_Arch_01_Orange";
		case ResourcesManager.GameTexture.Sofa_Arch_01_Red:
			return "Textures/Shop Icons/Sofa_Arch_01_Red";
		case ResourcesManager.GameTexture.Sofa_Corner_01_Beige:
			return "Textures/Shop Icons/Sofa_Corner_01_Beige";
		case ResourcesManager.GameTexture.Sofa_Corner_01_Blue:
			return "Textures/Shop Icons/Sofa_Corner_01_Blue";
		case ResourcesManager.GameTexture.Sofa_Corner_01_Cyan:
			return "Textures/Shop Icons/Sofa_Corner_01_Cyan";
		case ResourcesManager.GameTexture.Sofa_Corner_01_Green:
			return "Textures/Shop Icons/Sofa_Corner_01_Green";
		case ResourcesManager.GameTexture.Sofa_Corner_01_Magenta:
			return "Textures/Shop Icons/Sofa_Corner_01_Magenta";
		case ResourcesManager.GameTexture.Sofa_Corner_01_Orange:
			return "Textures/Shop Icons/Sofa_Corner_01_Orange";
		case ResourcesManager.GameTexture.Sofa_Corner_01_Red:
			return "Textures/Shop Icons/Sofa_Corner_01_Red";
		// Statue members take a subject word, then model 01, then a material or colour word.
		// Statue_Dices_01 is the exception and ends at the number.
		case ResourcesManager.GameTexture.Statue_Buddha_01_Gold:
			return "Textures/Shop Icons/Statue_Buddha_01_Gold";
		case ResourcesManager.GameTexture.Statue_Buddha_01_Porcelain:
			return "Textures/Shop Icons/Statue_Buddha_01_Porcelain";
		case ResourcesManager.GameTexture.Statue_Dices_01:
			return "Textures/Shop Icons/Statue_Dices_01";
		case ResourcesManager.GameTexture.Statue_Dragon_01_Gold:
			return "Textures/Shop Icons/Statue_Dragon_01_Gold";
		case ResourcesManager.GameTexture.Statue_Dragon_01_Green:
			return "Textures/Shop Icons/Statue_Dragon_01_Green";
		// Stool models 00 to 06 share Beige, Blue, Cyan, Green, Magenta, Orange and Red, with
		// model 01 adding Purple. Model 07 switches to paired colour words such as BlueOrange.
		// Numbering in this group starts at 00, and Stool_00_Red returns "Textures/Shop
		// Icons/Stool_00_Red".
		case ResourcesManager.GameTexture.Stool_00_Beige:
			return "Textures/Shop Icons/Stool_00_Beige";
		case ResourcesManager.GameTexture.Stool_00_Blue:
			return "Textures/Shop Icons/Stool_00_Blue";
		case ResourcesManager.GameTexture.Stool_00_Cyan:
			return "Textures/Shop Icons/Stool_00_Cyan";
		case ResourcesManager.GameTexture.Stool_00_Green:
			return "Textures/Shop Icons/Stool_00_Green";
		case ResourcesManager.GameTexture.Stool_00_Magenta:
			return "Textures/Shop Icons/Stool_00_Magenta";
		case ResourcesManager.GameTexture.Stool_00_Orange:
			return "Textures/Shop Icons/Stool_00_Orange";
		case ResourcesManager.GameTexture.Stool_00_Red:
			return "Textures/Shop Icons/Stool_00_Red";
		case ResourcesManager.GameTexture.Stool_01_Beige:
			return "Textures/Shop Icons/Stool_01_Beige";
		case ResourcesManager.GameTexture.Stool_01_Blue:
			return "Textures/Shop Icons/Stool_01_Blue";
		case ResourcesManager.GameTexture.Stool_01_Cyan:
			return "Textures/Shop Icons/Stool_01_Cyan";
		case ResourcesManager.GameTexture.Stool_01_Green:
			return "Textures/Shop Icons/Stool_01_Green";
		case ResourcesManager.GameTexture.Stool_01_Magenta:
			return "Textures/Shop Icons/Stool_01_Magenta";
		case ResourcesManager.GameTexture.Stool_01_Orange:
			return "Textures/Shop Icons/Stool_01_Orange";
		case ResourcesManager.GameTexture.Stool_01_Purple:
			return "Textures/Shop Icons/Stool_01_Purple";
		case ResourcesManager.GameTexture.Stool_01_Red:
			return "Textures/Shop Icons/Stool_01_Red";
		case ResourcesManager.GameTexture.Stool_02_Beige:
			return "Textures/Shop Icons/Stool_02_Beige";
		case ResourcesManager.GameTexture.Stool_02_Blue:
			return "Textures/Shop Icons/Stool_02_Blue";
		case ResourcesManager.GameTexture.Stool_02_Cyan:
			return "Textures/Shop Icons/Stool_02_Cyan";
		case ResourcesManager.GameTexture.Stool_02_Green:
			return "Textures/Shop Icons/Stool_02_Green";
		case ResourcesManager.GameTexture.Stool_02_Magenta:
			return "Textures/Shop Icons/Stool_02_Magenta";
		case ResourcesManager.GameTexture.Stool_02_Orange:
			return "Textures/Shop Icons/Stool_02_Orange";
		case ResourcesManager.GameTexture.Stool_02_Red:
			return "Textures/Shop Icons/Stool_02_Red";
		case ResourcesManager.GameTexture.Stool_03_Beige:
			return "Textures/Shop Icons/Stool_03_Beige";
		case ResourcesManager.GameTexture.Stool_03_Blue:
			return "Textures/Shop Icons/Stool_03_Blue";
		case ResourcesManager.GameTexture.Stool_03_Cyan:
			return "Textures/Shop Icons/Stool_03_Cyan";
		case ResourcesManager.GameTexture.Stool_03_Green:
			return "Textures/Shop Icons/Stool_03_Green";
		case ResourcesManager.GameTexture.Stool_03_Magenta:
			return "Textures/Shop Icons/Stool_03_Magenta";
		case ResourcesManager.GameTexture.Stool_03_Orange:
			return "Textures/Shop Icons/Stool_03_Orange";
		case ResourcesManager.GameTexture.Stool_03_Red:
			return "Textures/Shop Icons/Stool_03_Red";
		case ResourcesManager.GameTexture.Stool_04_Beige:
			return "Textures/Shop Icons/Stool_04_Beige";
		case ResourcesManager.GameTexture.Stool_04_Blue:
			return "Textures/Shop Icons/Stool_04_Blue";
		case ResourcesManager.GameTexture.Stool_04_Cyan:
			return "Textures/Shop Icons/Stool_04_Cyan";
		case ResourcesManager.GameTexture.Stool_04_Green:
			return "Textures/Shop Icons/Stool_04_Green";
		case ResourcesManager.GameTexture.Stool_04_Magenta:
			return "Textures/Shop Icons/Stool_04_Magenta";
		case ResourcesManager.GameTexture.Stool_04_Orange:
			return "Textures/Shop Icons/Stool_04_Orange";
		case ResourcesManager.GameTexture.Stool_04_Red:
			return "Textures/Shop Icons/Stool_04_Red";
		case ResourcesManager.GameTexture.Stool_05_Beige:
			return "Textures/Shop Icons/Stool_05_Beige";
		case ResourcesManager.GameTexture.Stool_05_Blue:
			return "Textures/Shop Icons/Stool_05_Blue";
		case ResourcesManager.GameTexture.Stool_05_Cyan:
			return "Textures/Shop Icons/Stool_05_Cyan";
		case ResourcesManager.GameTexture.Stool_05_Green:
			return "Textures/Shop Icons/Stool_05_Green";
		case ResourcesManager.GameTexture.Stool_05_Magenta:
			return "Textures/Shop Icons/Stool_05_Magenta";
		case ResourcesManager.GameTexture.Stool_05_Orange:
			return "Textures/Shop Icons/Stool_05_Orange";
		case ResourcesManager.GameTexture.Stool_05_Red:
			return "Textures/Shop Icons/Stool_05_Red";
		case ResourcesManager.GameTexture.Stool_06_Beige:
			return "Textures/Shop Icons/Stool_06_Beige";
		case ResourcesManager.GameTexture.Stool_06_Blue:
			return "Textures/Shop Icons/Stool_06_Blue";
		case ResourcesManager.GameTexture.Stool_06_Cyan:
			return "Textures/Shop Icons/Stool_06_Cyan";
		case ResourcesManager.GameTexture.Stool_06_Green:
			return "Textures/Shop Icons/Stool_06_Green";
		case ResourcesManager.GameTexture.Stool_06_Magenta:
			return "Textures/Shop Icons/Stool_06_Magenta";
		case ResourcesManager.GameTexture.Stool_06_Orange:
			return "Textures/Shop Icons/Stool_06_Orange";
		case ResourcesManager.GameTexture.Stool_06_Red:
			return "Textures/Shop Icons/Stool_06_Red";
		case ResourcesManager.GameTexture.Stool_07_BlueOrange:
			return "Textures/Shop Icons/Stool_07_BlueOrange";
		case ResourcesManager.GameTexture.Stool_07_CyanRed:
			return "Textures/Shop Icons/Stool_07_CyanRed";
		case ResourcesManager.GameTexture.Stool_07_PurpleGreen:
			return "Textures/Shop Icons/Stool_07_PurpleGreen";
		// Table names mix lowercase table_03 and table_04 with capitalised Table_05. The combo
		// suffixes are lowercase combo for 03 and 04 but Combo for 05, and models 03 and 04 have
		// combos A to D while 05 has only A and B. Each path copies its member's casing, so
		// Table_05_Combo_A returns "Textures/Shop Icons/Table_05_Combo_A".
		case ResourcesManager.GameTexture.table_03:
			return "Textures/Shop Icons/table_03";
		case ResourcesManager.GameTexture.Table_03_combo_A:
			return "Textures/Shop Icons/Table_03_combo_A";
		case ResourcesManager.GameTexture.Table_03_combo_B:
			return "Textures/Shop Icons/Table_03_combo_B";
		case ResourcesManager.GameTexture.Table_03_combo_C:
			return "Textures/Shop Icons/Table_03_combo_C";
		case ResourcesManager.GameTexture.Table_03_combo_D:
			return "Textures/Shop Icons/Table_03_combo_D";
		case ResourcesManager.GameTexture.table_04:
			return "Textures/Shop Icons/table_04";
		case ResourcesManager.GameTexture.Table_04_combo_A:
			return "Textures/Shop Icons/Table_04_combo_A";
		case ResourcesManager.GameTexture.Table_04_combo_B:
			return "Textures/Shop Icons/Table_04_combo_B";
		case ResourcesManager.GameTexture.Table_04_combo_C:
			return "Textures/Shop Icons/Table_04_combo_C";
		case ResourcesManager.GameTexture.Table_04_combo_D:
			return "Textures/Shop Icons/Table_04_combo_D";
		case ResourcesManager.GameTexture.Table_05:
			return "Textures/Shop Icons/Table_05";
		case ResourcesManager.GameTexture.Table_05_Combo_A:
			return "Textures/Shop Icons/Table_05_Combo_A";
		case ResourcesManager.GameTexture.Table_05_Combo_B:
			return "Textures/Shop Icons/Table_05_Combo_B";
		case ResourcesManager.GameTexture.Table_glass_02:
			return "Textures/Shop Icons/Table_glass_02";
		case ResourcesManager.GameTexture.tank_01:
			return "Textures/Shop Icons/tank_01";
		case ResourcesManager.GameTexture.Tichu_table_01:
			return "Textures/Shop Icons/Tichu_table_01";
		case ResourcesManager.GameTexture.Tichu_table_02:
			return "Textures/Shop Icons/Tichu_table_02";
		case ResourcesManager.GameTexture.Tichu_table_03:
			return "Textures/Shop Icons/Tichu_table_03";
		// TowelBasket models 01 and 02 each come in Cyan and Red. Washbasin_01 and WC_01 below use
		// Blue and Magenta instead.
		case ResourcesManager.GameTexture.TowelBasket_01_Cyan:
			return "Textures/Shop Icons/TowelBasket_01_Cyan";
		case ResourcesManager.GameTexture.TowelBasket_01_Red:
			return "Textures/Shop Icons/TowelBasket_01_Red";
		case ResourcesManager.GameTexture.TowelBasket_02_Cyan:
			return "Textures/Shop Icons/TowelBasket_02_Cyan";
		case ResourcesManager.GameTexture.TowelBasket_02_Red:
			return "Textures/Shop Icons/TowelBasket_02_Red";
		case ResourcesManager.GameTexture.Trophies_Box_01:
			return "Textures/Shop Icons/Trophies_Box_01";
		case ResourcesManager.GameTexture.vault_01:
			return "Textures/Shop Icons/vault_01";
		case ResourcesManager.GameTexture.vault_02:
			return "Textures/Shop Icons/vault_02";
		case ResourcesManager.GameTexture.vault_03:
			return "Textures/Shop Icons/vault_03";
		case ResourcesManager.GameTexture.vending_machine_01:
			return "Textures/Shop Icons/vending_machine_01";
		case ResourcesManager.GameTexture.vending_machine_02:
			return "Textures/Shop Icons/vending_machine_02";
		case ResourcesManager.GameTexture.wall_Thick:
			return "Textures/Shop Icons/wall_Thick";
		// Wardrobe_01 has seven colour variants, while Wardrobe_02 has no colour word.
		case ResourcesManager.GameTexture.Wardrobe_01_Beige:
			return "Textures/Shop Icons/Wardrobe_01_Beige";
		case ResourcesManager.GameTexture.Wardrobe_01_Blue:
			return "Textures/Shop Icons/Wardrobe_01_Blue";
		case ResourcesManager.GameTexture.Wardrobe_01_Cyan:
			return "Textures/Shop Icons/Wardrobe_01_Cyan";
		case ResourcesManager.GameTexture.Wardrobe_01_Green:
			return "Textures/Shop Icons/Wardrobe_01_Green";
		case ResourcesManager.GameTexture.Wardrobe_01_Magenta:
			return "Textures/Shop Icons/Wardrobe_01_Magenta";
		case ResourcesManager.GameTexture.Wardrobe_01_Orange:
			return "Textures/Shop Icons/Wardrobe_01_Orange";
		case ResourcesManager.GameTexture.Wardrobe_01_Red:
			return "Textures/Shop Icons/Wardrobe_01_Red";
		case ResourcesManager.GameTexture.Wardrobe_02:
			return "Textures/Shop Icons/Wardrobe_02";
		case ResourcesManager.GameTexture.Washbasin_01_Blue:
			return "Textures/Shop Icons/Washbasin_01_Blue";
		case ResourcesManager.GameTexture.Washbasin_01_Magenta:
			return "Textures/Shop Icons/Washbasin_01_Magenta";
		case ResourcesManager.GameTexture.WC_01_Blue:
			return "Textures/Shop Icons/WC_01_Blue";
		case ResourcesManager.GameTexture.WC_01_Magenta:
			return "Textures/Shop Icons/WC_01_Magenta";
		case ResourcesManager.GameTexture.WoF_01:
			return "Textures/Shop Icons/WoF_01";
		case ResourcesManager.GameTexture.WoF_02:
			return "Textures/Shop Icons/WoF_02";
		case ResourcesManager.GameTexture.WoF_03:
			return "Textures/Shop Icons/WoF_03";
		case ResourcesManager.GameTexture.YahtzeeTable_01:
			return "Textures/Shop Icons/YahtzeeTable_01";
		case ResourcesManager.GameTexture.YahtzeeTable_02:
			return "Textures/Shop Icons/YahtzeeTable_02";
		case ResourcesManager.GameTexture.YahtzeeTable_03:
			return "Textures/Shop Icons/YahtzeeTable_03";
		// From here the folder is Textures/UI. FloorPattern_01 to FloorPattern_41 are numbered
		// like the FloorRooms members but sit in a different folder. FloorPattern_05 returns
		// "Textures/UI/FloorPattern_05", while FloorRooms_05 returns
		// "Textures/Patterns/FloorRoomsPatterns/FloorRooms_05".
		case ResourcesManager.GameTexture.FloorPattern_01:
			return "Textures/UI/FloorPattern_01";
		case ResourcesManager.GameTexture.FloorPattern_02:
			return "Textures/UI/FloorPattern_02";
		case ResourcesManager.GameTexture.FloorPattern_03:
			return "Textures/UI/FloorPattern_03";
		case ResourcesManager.GameTexture.FloorPattern_04:
			return "Textures/UI/FloorPattern_04";
		case ResourcesManager.GameTexture.FloorPattern_05:
			return "Textures/UI/FloorPattern_05";
		case ResourcesManager.GameTexture.FloorPattern_06:
			return "Textures/UI/FloorPattern_06";
		case ResourcesManager.GameTexture.FloorPattern_07:
			return "Textures/UI/FloorPattern_07";
		case ResourcesManager.GameTexture.FloorPattern_08:
			return "Textures/UI/FloorPattern_08";
		case ResourcesManager.GameTexture.FloorPattern_09:
			return "Textures/UI/FloorPattern_09";
		case ResourcesManager.GameTexture.FloorPattern_10:
			return "Textures/UI/FloorPattern_10";
		case ResourcesManager.GameTexture.FloorPattern_11:
			return "Textures/UI/FloorPattern_11";
		case ResourcesManager.GameTexture.FloorPattern_12:
			return "Textures/UI/FloorPattern_12";
		case ResourcesManager.GameTexture.FloorPattern_13:
			return "Textures/UI/FloorPattern_13";
		case ResourcesManager.GameTexture.FloorPattern_14:
			return "Textures/UI/FloorPattern_14";
		case ResourcesManager.GameTexture.FloorPattern_15:
			return "Textures/UI/FloorPattern_15";
		case ResourcesManager.GameTexture.FloorPattern_16:
			return "Textures/UI/FloorPattern_16";
		case ResourcesManager.GameTexture.FloorPattern_17:
			return "Textures/UI/FloorPattern_17";
		case ResourcesManager.GameTexture.FloorPattern_18:
			return "Textures/UI/FloorPattern_18";
		case ResourcesManager.GameTexture.FloorPattern_19:
			return "Textures/UI/FloorPattern_19";
		case ResourcesManager.GameTexture.FloorPattern_20:
			return "Textures/UI/FloorPattern_20";
		case ResourcesManager.GameTexture.FloorPattern_21:
			return "Textures/UI/FloorPattern_21";
		case ResourcesManager.GameTexture.FloorPattern_22:
			return "Textures/UI/FloorPattern_22";
		case ResourcesManager.GameTexture.FloorPattern_23:
			return "Textures/UI/FloorPattern_23";
		case ResourcesManager.GameTexture.FloorPattern_24:
			return "Textures/UI/FloorPattern_24";
		case ResourcesManager.GameTexture.FloorPattern_25:
			return "Textures/UI/FloorPattern_25";
		case ResourcesManager.GameTexture.FloorPattern_26:
			return "Textures/UI/FloorPattern_26";
		case ResourcesManager.GameTexture.FloorPattern_27:
			return "Textures/UI/FloorPattern_27";
		case ResourcesManager.GameTexture.FloorPattern_28:
			return "Textures/UI/FloorPattern_28";
		case ResourcesManager.GameTexture.FloorPattern_29:
			return "Textures/UI/FloorPattern_29";
		case ResourcesManager.GameTexture.FloorPattern_30:
			return "Textures/UI/FloorPattern_30";
		case ResourcesManager.GameTexture.FloorPattern_31:
			return "Textures/UI/FloorPattern_31";
		case ResourcesManager.GameTexture.FloorPattern_32:
			return "Textures/UI/FloorPattern_32";
		case ResourcesManager.GameTexture.FloorPattern_33:
			return "Textures/UI/FloorPattern_33";
		case ResourcesManager.GameTexture.FloorPattern_34:
			return "Textures/UI/FloorPattern_34";
		case ResourcesManager.GameTexture.FloorPattern_35:
			return "Textures/UI/FloorPattern_35";
		case ResourcesManager.GameTexture.FloorPattern_36:
			return "Textures/UI/FloorPattern_36";
		case ResourcesManager.GameTexture.FloorPattern_37:
			return "Textures/UI/FloorPattern_37";
		case ResourcesManager.GameTexture.FloorPattern_38:
			return "Textures/UI/FloorPattern_38";
		case ResourcesManager.GameTexture.FloorPattern_39:
			return "Textures/UI/FloorPattern_39";
		case ResourcesManager.GameTexture.FloorPattern_40:
			return "Textures/UI/FloorPattern_40";
		case ResourcesManager.GameTexture.FloorPattern_41:
			return "Textures/UI/FloorPattern_41";
		// FloorPattern_Christmas_01 has no Themed word, unlike FloorRooms_Themed_Christmas_01.
		case ResourcesManager.GameTexture.FloorPattern_Christmas_01:
			return "Textures/UI/FloorPattern_Christmas_01";
		// GridUpgrade is a single member in Textures/UI, placed between the floor and pattern
		// groups.
		case ResourcesManager.GameTexture.GridUpgrade:
			return "Textures/UI/GridUpgrade";
		// The pattern members drop the spaces that their file names contain. pattern1 returns
		// "Textures/UI/pattern 1" and pattern10green returns "Textures/UI/pattern 10 green", with
		// a space between each number and word. The cases are in text order, so the pattern10
		// colours come right after pattern1.
		case ResourcesManager.GameTexture.pattern1:
			return "Textures/UI/pattern 1";
		case ResourcesManager.GameTexture.pattern10green:
			return "Textures/UI/pattern 10 green";
		case ResourcesManager.GameTexture.pattern10orange:
			return "Textures/UI/pattern 10 orange";
		case ResourcesManager.GameTexture.pattern10pink:
			return "Textures/UI/pattern 10 pink";
		case ResourcesManager.GameTexture.pattern2:
			return "Textures/UI/pattern 2";
		case ResourcesManager.GameTexture.pattern3:
			return "Textures/UI/pattern 3";
		case ResourcesManager.GameTexture.pattern4:
			return "Textures/UI/pattern 4";
		case ResourcesManager.GameTexture.pattern5:
			return "Textures/UI/pattern 5";
		case ResourcesManager.GameTexture.pattern6:
			return "Textures/UI/pattern 6";
		case ResourcesManager.GameTexture.pattern7blue:
			return "Textures/UI/pattern 7 blue";
		case ResourcesManager.GameTexture.pattern7cyan:
			return "Textures/UI/pattern 7 cyan";
		case ResourcesManager.GameTexture.pattern7green:
			return "Textures/UI/pattern 7 green";
		case ResourcesManager.GameTexture.pattern7grey:
			return "Textures/UI/pattern 7 grey";
		case ResourcesManager.GameTexture.pattern7orange:
			return "Textures/UI/pattern 7 orange";
		case ResourcesManager.GameTexture.pattern7purple:
			return "Textures/UI/pattern 7 purple";
		case ResourcesManager.GameTexture.pattern7red:
			return "Textures/UI/pattern 7 red";
		case ResourcesManager.GameTexture.pattern8grey:
			return "Textures/UI/pattern 8 grey";
		case ResourcesManager.GameTexture.pattern8purple:
			return "Textures/UI/pattern 8 purple";
		case ResourcesManager.GameTexture.pattern9blue:
			return "Textures/UI/pattern 9 blue";
		case ResourcesManager.GameTexture.pattern9orange:
			return "Textures/UI/pattern 9 orange";
		// patternchristmas01 becomes "pattern christmas 01", with two spaces added.
		// WallPatterns_Themed_Christmas_01 in Textures/Patterns uses underscores instead.
		case ResourcesManager.GameTexture.patternchristmas01:
			return "Textures/UI/pattern christmas 01";
		// The emoticon members map to Textures/UI/Character, and each path takes the member name
		// as is. Unlike most groups, these cases are not in text order, which makes no difference
		// to the switch.
		case ResourcesManager.GameTexture.emoticon_games:
			return "Textures/UI/Character/emoticon_games";
		case ResourcesManager.GameTexture.emoticon_happy:
			return "Textures/UI/Character/emoticon_happy";
		case ResourcesManager.GameTexture.emoticon_sad:
			return "Textures/UI/Character/emoticon_sad";
		case ResourcesManager.GameTexture.emoticon_sleepy:
			return "Textures/UI/Character/emoticon_sleepy";
		case ResourcesManager.GameTexture.emoticon_confused:
			return "Textures/UI/Character/emoticon_confused";
		case ResourcesManager.GameTexture.emoticon_bored:
			return "Textures/UI/Character/emoticon_bored";
		// Female, Male and special share the Character folder with the emoticons. special is
		// lowercase in both the member and the path.
		case ResourcesManager.GameTexture.Female:
			return "Textures/UI/Character/Female";
		case ResourcesManager.GameTexture.Male:
			return "Textures/UI/Character/Male";
		case ResourcesManager.GameTexture.special:
			return "Textures/UI/Character/special";
		// UI element members live in Textures/UI/Elements and return their names unchanged:
		// Square_Small_Pressed returns "Textures/UI/Elements/Square_Small_Pressed".
		case ResourcesManager.GameTexture.Circle_Greyscale:
			return "Textures/UI/Elements/Circle_Greyscale";
		case ResourcesManager.GameTexture.Circle_Native:
			return "Textures/UI/Elements/Circle_Native";
		case ResourcesManager.GameTexture.Circle_Pressed:
			return "Textures/UI/Elements/Circle_Pressed";
		case ResourcesManager.GameTexture.Coin_Field:
			return "Textures/UI/Elements/Coin_Field";
		case ResourcesManager.GameTexture.Coin_Icon:
			return "Textures/UI/Elements/Coin_Icon";
		case ResourcesManager.GameTexture.Comfort_Icon:
			return "Textures/UI/Elements/Comfort_Icon";
		case ResourcesManager.GameTexture.Gambler_Field:
			return "Textures/UI/Elements/Gambler_Field";
		case ResourcesManager.GameTexture.Progress_Green:
			return "Textures/UI/Elements/Progress_Green";
		case ResourcesManager.GameTexture.Progress_Red:
			return "Textures/UI/Elements/Progress_Red";
		case ResourcesManager.GameTexture.Rank_Field:
			return "Textures/UI/Elements/Rank_Field";
		case ResourcesManager.GameTexture.Rectangle_Thin_Grey:
			return "Textures/UI/Elements/Rectangle_Thin_Grey";
		case ResourcesManager.GameTexture.Rectangle_Thin_Native:
			return "Textures/UI/Elements/Rectangle_Thin_Native";
		case ResourcesManager.GameTexture.Square_Greyscale:
			return "Textures/UI/Elements/Square_Greyscale";
		case ResourcesManager.GameTexture.Square_Large_BG:
			return "Textures/UI/Elements/Square_Large_BG";
		case ResourcesManager.GameTexture.Square_Small_Decline:
			return "Textures/UI/Elements/Square_Small_Decline";
		case ResourcesManager.GameTexture.Square_Small_Native:
			return "Textures/UI/Elements/Square_Small_Native";
		case ResourcesManager.GameTexture.Square_Small_Pressed:
			return "Textures/UI/Elements/Square_Small_Pressed";
		case ResourcesManager.GameTexture.Square_White:
			return "Textures/UI/Elements/Square_White";
		case ResourcesManager.GameTexture.Square_White_Frame:
			return "Textures/UI/Elements/Square_White_Frame";
		case ResourcesManager.GameTexture.Star_Icon:
			return "Textures/UI/Elements/Star_Icon";
		case ResourcesManager.GameTexture.TopBar_Stretch:
			return "Textures/UI/Elements/TopBar_Stretch";
		// Icon members go one folder deeper, into Textures/UI/Elements/Icons. Some file names here
		// hold a space that the member name leaves out: FLAG2 returns
		// "Textures/UI/Elements/Icons/FLAG 2". The single-letter member i maps to the file i in
		// the same folder.
		case ResourcesManager.GameTexture.cameraORTH:
			return "Textures/UI/Elements/Icons/cameraORTH";
		case ResourcesManager.GameTexture.cameraPERSp:
			return "Textures/UI/Elements/Icons/cameraPERSp";
		case ResourcesManager.GameTexture.exit:
			return "Textures/UI/Elements/Icons/exit";
		case ResourcesManager.GameTexture.FLAG2:
			return "Textures/UI/Elements/Icons/FLAG 2";
		case ResourcesManager.GameTexture.GEAR:
			return "Textures/UI/Elements/Icons/GEAR";
		case ResourcesManager.GameTexture.i:
			return "Textures/UI/Elements/Icons/i";
		case ResourcesManager.GameTexture.Icon_Ads:
			return "Textures/UI/Elements/Icons/Icon_Ads";
		// Icon_Alerts1 and Icon_Alerts are separate members. The first returns
		// "Textures/UI/Elements/Icons/Icon_Alerts 1", with a space before the digit, and the
		// second returns its name unchanged.
		case ResourcesManager.GameTexture.Icon_Alerts1:
			return "Textures/UI/Elements/Icons/Icon_Alerts 1";
		case ResourcesManager.GameTexture.Icon_Alerts:
			return "Textures/UI/Elements/Icons/Icon_Alerts";
		case ResourcesManager.GameTexture.Icon_Alert_Notification:
			return "Textures/UI/Elements/Icons/Icon_Alert_Notification";
		case ResourcesManager.GameTexture.Icon_Alert_NotificationRed:
			return "Textures/UI/Elements/Icons/Icon_Alert_NotificationRed";
		case ResourcesManager.GameTexture.Icon_CasinoList:
			return "Textures/UI/Elements/Icons/Icon_CasinoList";
		case ResourcesManager.GameTexture.Icon_Decorations:
			return "Textures/UI/Elements/Icons/Icon_Decorations";
		case ResourcesManager.GameTexture.Icon_Furniture:
			return "Textures/UI/Elements/Icons/Icon_Furniture";
		case ResourcesManager.GameTexture.Icon_Gambling:
			return "Textures/UI/Elements/Icons/Icon_Gambling";
		case ResourcesManager.GameTexture.Icon_GiftRewards:
			return "Textures/UI/Elements/Icons/Icon_GiftRewards";
		case ResourcesManager.GameTexture.Icon_NoBuff:
			return "Textures/UI/Elements/Icons/Icon_NoBuff";
		case ResourcesManager.GameTexture.Icon_NPCOptions:
			return "Textures/UI/Elements/Icons/Icon_NPCOptions";
		case ResourcesManager.GameTexture.Icon_Settings:
			return "Textures/UI/Elements/Icons/Icon_Settings";
		case ResourcesManager.GameTexture.Icon_Shop:
			return "Textures/UI/Elements/Icons/Icon_Shop";
		case ResourcesManager.GameTexture.Icon_Themes:
			return "Textures/UI/Elements/Icons/Icon_Themes";
		// Shop and Icon_Shop are two members with two paths in the same Icons folder, ending in
		// "Shop" and "Icon_Shop".
		case ResourcesManager.GameTexture.Shop:
			return "Textures/UI/Elements/Icons/Shop";
		// Tutorial images map to Textures/UI/Tutorial. Casing varies from member to member
		// (Tutorial_icon, tutorial_Arrange, tutorial_arrange_comfort), and each path copies its
		// member's form exactly.
		case ResourcesManager.GameTexture.ComfortImage:
			return "Textures/UI/Tutorial/ComfortImage";
		case ResourcesManager.GameTexture.GreenToolsButton:
			return "Textures/UI/Tutorial/GreenToolsButton";
		case ResourcesManager.GameTexture.PlusImage:
			return "Textures/UI/Tutorial/PlusImage";
		case ResourcesManager.GameTexture.SlotsImage:
			return "Textures/UI/Tutorial/SlotsImage";
		case ResourcesManager.GameTexture.ToolImage:
			return "Textures/UI/Tutorial/ToolImage";
		case ResourcesManager.GameTexture.tutorial_3:
			return "Textures/UI/Tutorial/tutorial_3";
		case ResourcesManager.GameTexture.tutorial_alerts:
			return "Textures/UI/Tutorial/tutorial_alerts";
		case ResourcesManager.GameTexture.tutorial_Arrange:
			return "Textures/UI/Tutorial/tutorial_Arrange";
		case ResourcesManager.GameTexture.tutorial_arrange_comfort:
			return "Textures/UI/Tutorial/tutorial_arrange_comfort";
		case ResourcesManager.GameTexture.tutorial_Buttons:
			return "Textures/UI/Tutorial/tutorial_Buttons";
		case ResourcesManager.GameTexture.tutorial_comfort:
			return "Textures/UI/Tutorial/tutorial_comfort";
		case ResourcesManager.GameTexture.tutorial_Fame:
			return "Textures/UI/Tutorial/tutorial_Fame";
		case ResourcesManager.GameTexture.Tutorial_icon:
			return "Textures/UI/Tutorial/Tutorial_icon";
		case ResourcesManager.GameTexture.tutorial_slot:
			return "Textures/UI/Tutorial/tutorial_slot";
		case ResourcesManager.GameTexture.tutorial_slot_icon:
			return "Textures/UI/Tutorial/tutorial_slot_icon";
		case ResourcesManager.GameTexture.tutorial_V:
			return "Textures/UI/Tutorial/tutorial_V";
		// Any value that matches no case above ends here. That includes an integer cast to
		// GameTexture with no named member behind it, and a member declared on the enum that has
		// no case. It throws ArgumentOutOfRangeException with ParamName "gameTexture" rather than
		// returning null or an empty path. The caller sees the failure at the call, not at a later
		// use of the string. Adding a GameTexture member therefore needs a matching case here.
		default:
			throw new System.ArgumentOutOfRangeException("gameTexture");
		}
	}
}
