#pragma warning disable 219
#pragma warning disable 162

using UnityEngine;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// The fields are static but neither const nor readonly, so any code can reassign one at
    /// runtime, and every later reader of that field then sees the new string. A const would
    /// instead be inlined into calling code at build time.
    /// </summary>
    public class GDEItemKeys
    {	
        /// <summary>
        /// Plain level keys run from level1 to level60 with no gaps, and the number in each
        /// identifier equals the number in its value. If LevelData_level12 were used as a
        /// GDEItemData key, that record would save entries such as "level12_money" and
        /// "level12_paintcolor".
        /// </summary>
        public 	static string	LevelData_level1 = "level1";
        public 	static string	LevelData_level2 = "level2";
        public 	static string	LevelData_level3 = "level3";
        public 	static string	LevelData_level4 = "level4";
        public 	static string	LevelData_level5 = "level5";
        public 	static string	LevelData_level6 = "level6";
        public 	static string	LevelData_level7 = "level7";
        public 	static string	LevelData_level8 = "level8";
        public 	static string	LevelData_level9 = "level9";
        /// <summary>
        /// level10 starts the two-digit keys. In an ordinal string sort "level10" comes after
        /// "level1" and before "level2", so sorting these values as text does not give numeric
        /// order.
        /// </summary>
        public 	static string	LevelData_level10 = "level10";
        public 	static string	LevelData_level11 = "level11";
        public 	static string	LevelData_level12 = "level12";
        public 	static string	LevelData_level13 = "level13";
        public 	static string	LevelData_level14 = "level14";
        public 	static string	LevelData_level15 = "level15";
        public 	static string	LevelData_level16 = "level16";
        public 	static string	LevelData_level17 = "level17";
        public 	static string	LevelData_level18 = "level18";
        public 	static string	LevelData_level19 = "level19";
        public 	static string	LevelData_level20 = "level20";
        public 	static string	LevelData_level21 = "level21";
        public 	static string	LevelData_level22 = "level22";
        public 	static string	LevelData_level23 = "level23";
        public 	static string	LevelData_level24 = "level24";
        public 	static string	LevelData_level25 = "level25";
        public 	static string	LevelData_level26 = "level26";
        public 	static string	LevelData_level27 = "level27";
        public 	static string	LevelData_level28 = "level28";
        public 	static string	LevelData_level29 = "level29";
        public 	static string	LevelData_level30 = "level30";
        public 	static string	LevelData_level31 = "level31";
        public 	static string	LevelData_level32 = "level32";
        public 	static string	LevelData_level33 = "level33";
        public 	static string	LevelData_level34 = "level34";
        public 	static string	LevelData_level35 = "level35";
        public 	static string	LevelData_level36 = "level36";
        public 	static string	LevelData_level37 = "level37";
        public 	static string	LevelData_level38 = "level38";
        public 	static string	LevelData_level39 = "level39";
        public 	static string	LevelData_level40 = "level40";
        public 	static string	LevelData_level41 = "level41";
        public 	static string	LevelData_level42 = "level42";
        public 	static string	LevelData_level43 = "level43";
        public 	static string	LevelData_level44 = "level44";
        public 	static string	LevelData_level45 = "level45";
        public 	static string	LevelData_level46 = "level46";
        public 	static string	LevelData_level47 = "level47";
        public 	static string	LevelData_level48 = "level48";
        public 	static string	LevelData_level49 = "level49";
        /// <summary>
        /// level60 is the last plain level key, which makes 60 in all, declared in numeric order.
        /// </summary>
        public 	static string	LevelData_level50 = "level50";
        public 	static string	LevelData_level51 = "level51";
        public 	static string	LevelData_level52 = "level52";
        public 	static string	LevelData_level53 = "level53";
        public 	static string	LevelData_level54 = "level54";
        public 	static string	LevelData_level55 = "level55";
        public 	static string	LevelData_level56 = "level56";
        public 	static string	LevelData_level57 = "level57";
        public 	static string	LevelData_level58 = "level58";
        public 	static string	LevelData_level59 = "level59";
        public 	static string	LevelData_level60 = "level60";
        /// <summary>
        /// School level keys form a separate run, schoollevel1 to schoollevel40. Every value here
        /// starts with "schoollevel", so none can equal a "levelN" value.
        /// </summary>
        public 	static string	LevelData_schoollevel1 = "schoollevel1";
        public 	static string	LevelData_schoollevel2 = "schoollevel2";
        public 	static string	LevelData_schoollevel3 = "schoollevel3";
        public 	static string	LevelData_schoollevel4 = "schoollevel4";
        public 	static string	LevelData_schoollevel5 = "schoollevel5";
        public 	static string	LevelData_schoollevel6 = "schoollevel6";
        public 	static string	LevelData_schoollevel7 = "schoollevel7";
        public 	static string	LevelData_schoollevel8 = "schoollevel8";
        public 	static string	LevelData_schoollevel9 = "schoollevel9";
        public 	static string	LevelData_schoollevel10 = "schoollevel10";
        public 	static string	LevelData_schoollevel11 = "schoollevel11";
        public 	static string	LevelData_schoollevel12 = "schoollevel12";
        public 	static string	LevelData_schoollevel13 = "schoollevel13";
        public 	static string	LevelData_schoollevel14 = "schoollevel14";
        public 	static string	LevelData_schoollevel15 = "schoollevel15";
        public 	static string	LevelData_schoollevel16 = "schoollevel16";
        public 	static string	LevelData_schoollevel17 = "schoollevel17";
        public 	static string	LevelData_schoollevel18 = "schoollevel18";
        public 	static string	LevelData_schoollevel19 = "schoollevel19";
        public 	static string	LevelData_schoollevel20 = "schoollevel20";
        public 	static string	LevelData_schoollevel21 = "schoollevel21";
        public 	static string	LevelData_schoollevel22 = "schoollevel22";
        public 	static string	LevelData_schoollevel23 = "schoollevel23";
        public 	static string	LevelData_schoollevel24 = "schoollevel24";
        public 	static string	LevelData_schoollevel25 = "schoollevel25";
        public 	static string	LevelData_schoollevel26 = "schoollevel26";
        public 	static string	LevelData_schoollevel27 = "schoollevel27";
        public 	static string	LevelData_schoollevel28 = "schoollevel28";
        public 	static string	LevelData_schoollevel29 = "schoollevel29";
        public 	static string	LevelData_schoollevel30 = "schoollevel30";
        public 	static string	LevelData_schoollevel31 = "schoollevel31";
        public 	static string	LevelData_schoollevel32 = "schoollevel32";
        public 	static string	LevelData_schoollevel33 = "schoollevel33";
        public 	static string	LevelData_schoollevel34 = "schoollevel34";
        public 	static string	LevelData_schoollevel35 = "schoollevel35";
        public 	static string	LevelData_schoollevel36 = "schoollevel36";
        public 	static string	LevelData_schoollevel37 = "schoollevel37";
        public 	static string	LevelData_schoollevel38 = "schoollevel38";
        public 	static string	LevelData_schoollevel39 = "schoollevel39";
        /// <summary>
        /// schoollevel40 closes the school run, which gives 100 level keys with the 60 plain ones.
        /// </summary>
        public 	static string	LevelData_schoollevel40 = "schoollevel40";
        /// <summary>
        /// Car keys are car1 to car16. Each car number also starts fifteen Item_ values below, for
        /// example "car3" and "car3_Paint1".
        /// </summary>
        public 	static string	Car_car1 = "car1";
        public 	static string	Car_car2 = "car2";
        /// <summary>
        /// Declaration order here is car1, car2, car8, car3 to car7, car10, car9, then car11 to
        /// car16. Every number from 1 to 16 still appears exactly once, and lookups by field name
        /// do not depend on order.
        /// </summary>
        public 	static string	Car_car8 = "car8";
        public 	static string	Car_car3 = "car3";
        public 	static string	Car_car4 = "car4";
        public 	static string	Car_car5 = "car5";
        public 	static string	Car_car6 = "car6";
        public 	static string	Car_car7 = "car7";
        public 	static string	Car_car10 = "car10";
        public 	static string	Car_car9 = "car9";
        public 	static string	Car_car11 = "car11";
        public 	static string	Car_car12 = "car12";
        public 	static string	Car_car13 = "car13";
        public 	static string	Car_car14 = "car14";
        public 	static string	Car_car15 = "car15";
        public 	static string	Car_car16 = "car16";
        /// <summary>
        /// Item keys follow the pattern carN_PartK. For each car from 1 to 16 there are Paint1 to
        /// Paint5, Borad1 to Borad5 and Wheel1 to Wheel5, which is 15 per car and 240 in all. These
        /// blocks run in numeric car order, unlike the Car group.
        /// </summary>
        public 	static string	Item_car1_Paint1 = "car1_Paint1";
        /// <summary>
        /// Every item value contains an underscore, so a GDEItemData entry built from it has two.
        /// For example, key "car1_Paint2" saves money as "car1_Paint2_money", and splitting that
        /// entry at its first underscore yields "car1", not the item key.
        /// </summary>
        public 	static string	Item_car1_Paint2 = "car1_Paint2";
        public 	static string	Item_car1_Paint3 = "car1_Paint3";
        public 	static string	Item_car1_Paint4 = "car1_Paint4";
        public 	static string	Item_car1_Paint5 = "car1_Paint5";
        /// <summary>
        /// Both the identifier and the value spell the part as "Borad". A string lookup matches
        /// character for character, so it must use that exact spelling.
        /// </summary>
        public 	static string	Item_car1_Borad1 = "car1_Borad1";
        public 	static string	Item_car1_Borad2 = "car1_Borad2";
        public 	static string	Item_car1_Borad3 = "car1_Borad3";
        public 	static string	Item_car1_Borad4 = "car1_Borad4";
        public 	static string	Item_car1_Borad5 = "car1_Borad5";
        /// <summary>
        /// Wheel keys end each car's block. The value "car1_Wheel1" contains the ItemType value
        /// "Wheel" only as a substring and is not equal to it.
        /// </summary>
        public 	static string	Item_car1_Wheel1 = "car1_Wheel1";
        public 	static string	Item_car1_Wheel2 = "car1_Wheel2";
        public 	static string	Item_car1_Wheel3 = "car1_Wheel3";
        public 	static string	Item_car1_Wheel4 = "car1_Wheel4";
        public 	static string	Item_car1_Wheel5 = "car1_Wheel5";
        /// <summary>
        /// The car2 block repeats the car1 layout with only the number changed: Paint at offsets 0
        /// to 4 within the block, Borad at 5 to 9 and Wheel at 10 to 14.
        /// </summary>
        public 	static string	Item_car2_Paint1 = "car2_Paint1";
        public 	static string	Item_car2_Paint2 = "car2_Paint2";
        public 	static string	Item_car2_Paint3 = "car2_Paint3";
        public 	static string	Item_car2_Paint4 = "car2_Paint4";
        public 	static string	Item_car2_Paint5 = "car2_Paint5";
        public 	static string	Item_car2_Borad1 = "car2_Borad1";
        public 	static string	Item_car2_Borad2 = "car2_Borad2";
        public 	static string	Item_car2_Borad3 = "car2_Borad3";
        public 	static string	Item_car2_Borad4 = "car2_Borad4";
        public 	static string	Item_car2_Borad5 = "car2_Borad5";
        public 	static string	Item_car2_Wheel1 = "car2_Wheel1";
        public 	static string	Item_car2_Wheel2 = "car2_Wheel2";
        public 	static string	Item_car2_Wheel3 = "car2_Wheel3";
        public 	static string	Item_car2_Wheel4 = "car2_Wheel4";
        public 	static string	Item_car2_Wheel5 = "car2_Wheel5";
        /// <summary>
        /// In the flat run of 240 item keys, a key's zero-based position is (N-1)*15 plus its part
        /// offset. For example, car3_Borad2 is at (3-1)*15 + 6 = 36.
        /// </summary>
        public 	static string	Item_car3_Paint1 = "car3_Paint1";
        public 	static string	Item_car3_Paint2 = "car3_Paint2";
        public 	static string	Item_car3_Paint3 = "car3_Paint3";
        public 	static string	Item_car3_Paint4 = "car3_Paint4";
        public 	static string	Item_car3_Paint5 = "car3_Paint5";
        public 	static string	Item_car3_Borad1 = "car3_Borad1";
        public 	static string	Item_car3_Borad2 = "car3_Borad2";
        public 	static string	Item_car3_Borad3 = "car3_Borad3";
        public 	static string	Item_car3_Borad4 = "car3_Borad4";
        public 	static string	Item_car3_Borad5 = "car3_Borad5";
        public 	static string	Item_car3_Wheel1 = "car3_Wheel1";
        public 	static string	Item_car3_Wheel2 = "car3_Wheel2";
        public 	static string	Item_car3_Wheel3 = "car3_Wheel3";
        public 	static string	Item_car3_Wheel4 = "car3_Wheel4";
        public 	static string	Item_car3_Wheel5 = "car3_Wheel5";
        public 	static string	Item_car4_Paint1 = "car4_Paint1";
        public 	static string	Item_car4_Paint2 = "car4_Paint2";
        public 	static string	Item_car4_Paint3 = "car4_Paint3";
        public 	static string	Item_car4_Paint4 = "car4_Paint4";
        public 	static string	Item_car4_Paint5 = "car4_Paint5";
        public 	static string	Item_car4_Borad1 = "car4_Borad1";
        public 	static string	Item_car4_Borad2 = "car4_Borad2";
        public 	static string	Item_car4_Borad3 = "car4_Borad3";
        public 	static string	Item_car4_Borad4 = "car4_Borad4";
        public 	static string	Item_car4_Borad5 = "car4_Borad5";
        public 	static string	Item_car4_Wheel1 = "car4_Wheel1";
        public 	static string	Item_car4_Wheel2 = "car4_Wheel2";
        public 	static string	Item_car4_Wheel3 = "car4_Wheel3";
        public 	static string	Item_car4_Wheel4 = "car4_Wheel4";
        public 	static string	Item_car4_Wheel5 = "car4_Wheel5";
        /// <summary>
        /// Position example: car5_Wheel1 is at (5-1)*15 + 10 = 70. Its GDEItemData flag entry would
        /// be "car5_Wheel1_isunlcok".
        /// </summary>
        public 	static string	Item_car5_Paint1 = "car5_Paint1";
        public 	static string	Item_car5_Paint2 = "car5_Paint2";
        public 	static string	Item_car5_Paint3 = "car5_Paint3";
        public 	static string	Item_car5_Paint4 = "car5_Paint4";
        public 	static string	Item_car5_Paint5 = "car5_Paint5";
        public 	static string	Item_car5_Borad1 = "car5_Borad1";
        public 	static string	Item_car5_Borad2 = "car5_Borad2";
        public 	static string	Item_car5_Borad3 = "car5_Borad3";
        public 	static string	Item_car5_Borad4 = "car5_Borad4";
        public 	static string	Item_car5_Borad5 = "car5_Borad5";
        public 	static string	Item_car5_Wheel1 = "car5_Wheel1";
        public 	static string	Item_car5_Wheel2 = "car5_Wheel2";
        public 	static string	Item_car5_Wheel3 = "car5_Wheel3";
        public 	static string	Item_car5_Wheel4 = "car5_Wheel4";
        public 	static string	Item_car5_Wheel5 = "car5_Wheel5";
        public 	static string	Item_car6_Paint1 = "car6_Paint1";
        public 	static string	Item_car6_Paint2 = "car6_Paint2";
        public 	static string	Item_car6_Paint3 = "car6_Paint3";
        public 	static string	Item_car6_Paint4 = "car6_Paint4";
        public 	static string	Item_car6_Paint5 = "car6_Paint5";
        public 	static string	Item_car6_Borad1 = "car6_Borad1";
        public 	static string	Item_car6_Borad2 = "car6_Borad2";
        public 	static string	Item_car6_Borad3 = "car6_Borad3";
        public 	static string	Item_car6_Borad4 = "car6_Borad4";
        public 	static string	Item_car6_Borad5 = "car6_Borad5";
        public 	static string	Item_car6_Wheel1 = "car6_Wheel1";
        public 	static string	Item_car6_Wheel2 = "car6_Wheel2";
        public 	static string	Item_car6_Wheel3 = "car6_Wheel3";
        public 	static string	Item_car6_Wheel4 = "car6_Wheel4";
        public 	static string	Item_car6_Wheel5 = "car6_Wheel5";
        /// <summary>
        /// car7 is the last car whose Car key is declared in sequence before car8. The item blocks
        /// themselves run straight from car7 to car8.
        /// </summary>
        public 	static string	Item_car7_Paint1 = "car7_Paint1";
        public 	static string	Item_car7_Paint2 = "car7_Paint2";
        public 	static string	Item_car7_Paint3 = "car7_Paint3";
        public 	static string	Item_car7_Paint4 = "car7_Paint4";
        public 	static string	Item_car7_Paint5 = "car7_Paint5";
        public 	static string	Item_car7_Borad1 = "car7_Borad1";
        public 	static string	Item_car7_Borad2 = "car7_Borad2";
        public 	static string	Item_car7_Borad3 = "car7_Borad3";
        public 	static string	Item_car7_Borad4 = "car7_Borad4";
        public 	static string	Item_car7_Borad5 = "car7_Borad5";
        public 	static string	Item_car7_Wheel1 = "car7_Wheel1";
        public 	static string	Item_car7_Wheel2 = "car7_Wheel2";
        public 	static string	Item_car7_Wheel3 = "car7_Wheel3";
        public 	static string	Item_car7_Wheel4 = "car7_Wheel4";
        public 	static string	Item_car7_Wheel5 = "car7_Wheel5";
        /// <summary>
        /// The car8 block begins at position (8-1)*15 = 105, which puts the halfway point of the
        /// 240 item keys at 120, the start of car9.
        /// </summary>
        public 	static string	Item_car8_Paint1 = "car8_Paint1";
        public 	static string	Item_car8_Paint2 = "car8_Paint2";
        public 	static string	Item_car8_Paint3 = "car8_Paint3";
        public 	static string	Item_car8_Paint4 = "car8_Paint4";
        public 	static string	Item_car8_Paint5 = "car8_Paint5";
        public 	static string	Item_car8_Borad1 = "car8_Borad1";
        public 	static string	Item_car8_Borad2 = "car8_Borad2";
        public 	static string	Item_car8_Borad3 = "car8_Borad3";
        public 	static string	Item_car8_Borad4 = "car8_Borad4";
        public 	static string	Item_car8_Borad5 = "car8_Borad5";
        public 	static string	Item_car8_Wheel1 = "car8_Wheel1";
        public 	static string	Item_car8_Wheel2 = "car8_Wheel2";
        public 	static string	Item_car8_Wheel3 = "car8_Wheel3";
        public 	static string	Item_car8_Wheel4 = "car8_Wheel4";
        public 	static string	Item_car8_Wheel5 = "car8_Wheel5";
        /// <summary>
        /// car9_Paint1 is at position 120. The first 120 item keys cover cars 1 to 8, and the rest
        /// cover cars 9 to 16.
        /// </summary>
        public 	static string	Item_car9_Paint1 = "car9_Paint1";
        public 	static string	Item_car9_Paint2 = "car9_Paint2";
        public 	static string	Item_car9_Paint3 = "car9_Paint3";
        public 	static string	Item_car9_Paint4 = "car9_Paint4";
        public 	static string	Item_car9_Paint5 = "car9_Paint5";
        public 	static string	Item_car9_Borad1 = "car9_Borad1";
        public 	static string	Item_car9_Borad2 = "car9_Borad2";
        public 	static string	Item_car9_Borad3 = "car9_Borad3";
        public 	static string	Item_car9_Borad4 = "car9_Borad4";
        public 	static string	Item_car9_Borad5 = "car9_Borad5";
        public 	static string	Item_car9_Wheel1 = "car9_Wheel1";
        public 	static string	Item_car9_Wheel2 = "car9_Wheel2";
        public 	static string	Item_car9_Wheel3 = "car9_Wheel3";
        public 	static string	Item_car9_Wheel4 = "car9_Wheel4";
        public 	static string	Item_car9_Wheel5 = "car9_Wheel5";
        /// <summary>
        /// From car10 on, the car number has two digits. Because the underscore follows the digit,
        /// the prefix "car1_" matches only car1 entries and never "car10_Paint1", while the prefix
        /// "car1" would match both.
        /// </summary>
        public 	static string	Item_car10_Paint1 = "car10_Paint1";
        public 	static string	Item_car10_Paint2 = "car10_Paint2";
        public 	static string	Item_car10_Paint3 = "car10_Paint3";
        public 	static string	Item_car10_Paint4 = "car10_Paint4";
        public 	static string	Item_car10_Paint5 = "car10_Paint5";
        public 	static string	Item_car10_Borad1 = "car10_Borad1";
        public 	static string	Item_car10_Borad2 = "car10_Borad2";
        public 	static string	Item_car10_Borad3 = "car10_Borad3";
        public 	static string	Item_car10_Borad4 = "car10_Borad4";
        public 	static string	Item_car10_Borad5 = "car10_Borad5";
        public 	static string	Item_car10_Wheel1 = "car10_Wheel1";
        public 	static string	Item_car10_Wheel2 = "car10_Wheel2";
        public 	static string	Item_car10_Wheel3 = "car10_Wheel3";
        public 	static string	Item_car10_Wheel4 = "car10_Wheel4";
        public 	static string	Item_car10_Wheel5 = "car10_Wheel5";
        public 	static string	Item_car11_Paint1 = "car11_Paint1";
        public 	static string	Item_car11_Paint2 = "car11_Paint2";
        public 	static string	Item_car11_Paint3 = "car11_Paint3";
        public 	static string	Item_car11_Paint4 = "car11_Paint4";
        public 	static string	Item_car11_Paint5 = "car11_Paint5";
        public 	static string	Item_car11_Borad1 = "car11_Borad1";
        public 	static string	Item_car11_Borad2 = "car11_Borad2";
        public 	static string	Item_car11_Borad3 = "car11_Borad3";
        public 	static string	Item_car11_Borad4 = "car11_Borad4";
        public 	static string	Item_car11_Borad5 = "car11_Borad5";
        public 	static string	Item_car11_Wheel1 = "car11_Wheel1";
        public 	static string	Item_car11_Wheel2 = "car11_Wheel2";
        public 	static string	Item_car11_Wheel3 = "car11_Wheel3";
        public 	static string	Item_car11_Wheel4 = "car11_Wheel4";
        public 	static string	Item_car11_Wheel5 = "car11_Wheel5";
        /// <summary>
        /// car12_Wheel5 would be at (12-1)*15 + 14 = 179, the last key of this block.
        /// </summary>
        public 	static string	Item_car12_Paint1 = "car12_Paint1";
        public 	static string	Item_car12_Paint2 = "car12_Paint2";
        public 	static string	Item_car12_Paint3 = "car12_Paint3";
        public 	static string	Item_car12_Paint4 = "car12_Paint4";
        public 	static string	Item_car12_Paint5 = "car12_Paint5";
        public 	static string	Item_car12_Borad1 = "car12_Borad1";
        public 	static string	Item_car12_Borad2 = "car12_Borad2";
        public 	static string	Item_car12_Borad3 = "car12_Borad3";
        public 	static string	Item_car12_Borad4 = "car12_Borad4";
        public 	static string	Item_car12_Borad5 = "car12_Borad5";
        public 	static string	Item_car12_Wheel1 = "car12_Wheel1";
        public 	static string	Item_car12_Wheel2 = "car12_Wheel2";
        public 	static string	Item_car12_Wheel3 = "car12_Wheel3";
        public 	static string	Item_car12_Wheel4 = "car12_Wheel4";
        public 	static string	Item_car12_Wheel5 = "car12_Wheel5";
        public 	static string	Item_car13_Paint1 = "car13_Paint1";
        public 	static string	Item_car13_Paint2 = "car13_Paint2";
        public 	static string	Item_car13_Paint3 = "car13_Paint3";
        public 	static string	Item_car13_Paint4 = "car13_Paint4";
        public 	static string	Item_car13_Paint5 = "car13_Paint5";
        public 	static string	Item_car13_Borad1 = "car13_Borad1";
        public 	static string	Item_car13_Borad2 = "car13_Borad2";
        public 	static string	Item_car13_Borad3 = "car13_Borad3";
        public 	static string	Item_car13_Borad4 = "car13_Borad4";
        public 	static string	Item_car13_Borad5 = "car13_Borad5";
        public 	static string	Item_car13_Wheel1 = "car13_Wheel1";
        public 	static string	Item_car13_Wheel2 = "car13_Wheel2";
        public 	static string	Item_car13_Wheel3 = "car13_Wheel3";
        public 	static string	Item_car13_Wheel4 = "car13_Wheel4";
        public 	static string	Item_car13_Wheel5 = "car13_Wheel5";
        /// <summary>
        /// car14 starts at position (14-1)*15 = 195. Each block adds 15, so car15 starts at 210 and
        /// car16 at 225.
        /// </summary>
        public 	static string	Item_car14_Paint1 = "car14_Paint1";
        public 	static string	Item_car14_Paint2 = "car14_Paint2";
        public 	static string	Item_car14_Paint3 = "car14_Paint3";
        public 	static string	Item_car14_Paint4 = "car14_Paint4";
        public 	static string	Item_car14_Paint5 = "car14_Paint5";
        public 	static string	Item_car14_Borad1 = "car14_Borad1";
        public 	static string	Item_car14_Borad2 = "car14_Borad2";
        public 	static string	Item_car14_Borad3 = "car14_Borad3";
        public 	static string	Item_car14_Borad4 = "car14_Borad4";
        public 	static string	Item_car14_Borad5 = "car14_Borad5";
        public 	static string	Item_car14_Wheel1 = "car14_Wheel1";
        public 	static string	Item_car14_Wheel2 = "car14_Wheel2";
        public 	static string	Item_car14_Wheel3 = "car14_Wheel3";
        public 	static string	Item_car14_Wheel4 = "car14_Wheel4";
        public 	static string	Item_car14_Wheel5 = "car14_Wheel5";
        public 	static string	Item_car15_Paint1 = "car15_Paint1";
        public 	static string	Item_car15_Paint2 = "car15_Paint2";
        public 	static string	Item_car15_Paint3 = "car15_Paint3";
        public 	static string	Item_car15_Paint4 = "car15_Paint4";
        public 	static string	Item_car15_Paint5 = "car15_Paint5";
        public 	static string	Item_car15_Borad1 = "car15_Borad1";
        public 	static string	Item_car15_Borad2 = "car15_Borad2";
        public 	static string	Item_car15_Borad3 = "car15_Borad3";
        public 	static string	Item_car15_Borad4 = "car15_Borad4";
        public 	static string	Item_car15_Borad5 = "car15_Borad5";
        public 	static string	Item_car15_Wheel1 = "car15_Wheel1";
        public 	static string	Item_car15_Wheel2 = "car15_Wheel2";
        public 	static string	Item_car15_Wheel3 = "car15_Wheel3";
        public 	static string	Item_car15_Wheel4 = "car15_Wheel4";
        public 	static string	Item_car15_Wheel5 = "car15_Wheel5";
        /// <summary>
        /// car16 is the last item block. Its values are the only ones starting with "car16_", and
        /// they share only the number with Car_car16 and UnLockItem_carUnlock16.
        /// </summary>
        public 	static string	Item_car16_Paint1 = "car16_Paint1";
        public 	static string	Item_car16_Paint2 = "car16_Paint2";
        public 	static string	Item_car16_Paint3 = "car16_Paint3";
        public 	static string	Item_car16_Paint4 = "car16_Paint4";
        public 	static string	Item_car16_Paint5 = "car16_Paint5";
        public 	static string	Item_car16_Borad1 = "car16_Borad1";
        public 	static string	Item_car16_Borad2 = "car16_Borad2";
        public 	static string	Item_car16_Borad3 = "car16_Borad3";
        public 	static string	Item_car16_Borad4 = "car16_Borad4";
        public 	static string	Item_car16_Borad5 = "car16_Borad5";
        public 	static string	Item_car16_Wheel1 = "car16_Wheel1";
        public 	static string	Item_car16_Wheel2 = "car16_Wheel2";
        public 	static string	Item_car16_Wheel3 = "car16_Wheel3";
        public 	static string	Item_car16_Wheel4 = "car16_Wheel4";
        /// <summary>
        /// car16_Wheel5 is at position 239 and closes the 240 item keys, 16 cars times 15 parts.
        /// </summary>
        public 	static string	Item_car16_Wheel5 = "car16_Wheel5";
        /// <summary>
        /// This is a single record, not a numbered run. Its value "UserData" repeats the group
        /// name.
        /// </summary>
        public 	static string	UserData_UserData = "UserData";
        /// <summary>
        /// There are four scene keys, scene1 to scene4. String equality is case-sensitive by
        /// default, so the lower-case "scene" keeps them distinct from the ItemType value "Scene".
        /// </summary>
        public 	static string	SceneData_scene1 = "scene1";
        public 	static string	SceneData_scene2 = "scene2";
        public 	static string	SceneData_scene3 = "scene3";
        public 	static string	SceneData_scene4 = "scene4";
        /// <summary>
        /// There are five shop pack keys, pack1 to pack5, the same count as the cashPackUnlock
        /// entries below. No value here encodes a link between a pack and an unlock.
        /// </summary>
        public 	static string	Shop_pack1 = "pack1";
        public 	static string	Shop_pack2 = "pack2";
        public 	static string	Shop_pack3 = "pack3";
        public 	static string	Shop_pack4 = "pack4";
        public 	static string	Shop_pack5 = "pack5";
        /// <summary>
        /// The unlock entries are sceneUnlock1 to sceneUnlock4, two FirstPurchase variants,
        /// cashPackUnlock1 to 5, carUnlock1 to 16, three part unlocks, carUpgrade1 to 5 and
        /// gamemodeUnlock1, 36 keys in all.
        /// </summary>
        public 	static string	UnLockItem_sceneUnlock1 = "sceneUnlock1";
        public 	static string	UnLockItem_sceneUnlock2 = "sceneUnlock2";
        public 	static string	UnLockItem_sceneUnlock3 = "sceneUnlock3";
        /// <summary>
        /// Only sceneUnlock3 and sceneUnlock4 have a separate FirstPurchase key. sceneUnlock1 and
        /// sceneUnlock2 have no such variant here.
        /// </summary>
        public 	static string	UnLockItem_sceneUnlock3_FirstPurchase = "sceneUnlock3_FirstPurchase";
        public 	static string	UnLockItem_sceneUnlock4 = "sceneUnlock4";
        public 	static string	UnLockItem_sceneUnlock4_FirstPurchase = "sceneUnlock4_FirstPurchase";
        /// <summary>
        /// The cash pack unlocks run 1 to 5 in order, the same numbers as Shop_pack1 to Shop_pack5.
        /// </summary>
        public 	static string	UnLockItem_cashPackUnlock1 = "cashPackUnlock1";
        public 	static string	UnLockItem_cashPackUnlock2 = "cashPackUnlock2";
        public 	static string	UnLockItem_cashPackUnlock3 = "cashPackUnlock3";
        public 	static string	UnLockItem_cashPackUnlock4 = "cashPackUnlock4";
        public 	static string	UnLockItem_cashPackUnlock5 = "cashPackUnlock5";
        /// <summary>
        /// carUnlock1 to carUnlock16 are declared in numeric order, unlike the Car group above, and
        /// cover the same sixteen numbers.
        /// </summary>
        public 	static string	UnLockItem_carUnlock1 = "carUnlock1";
        public 	static string	UnLockItem_carUnlock2 = "carUnlock2";
        public 	static string	UnLockItem_carUnlock3 = "carUnlock3";
        public 	static string	UnLockItem_carUnlock4 = "carUnlock4";
        public 	static string	UnLockItem_carUnlock5 = "carUnlock5";
        public 	static string	UnLockItem_carUnlock6 = "carUnlock6";
        public 	static string	UnLockItem_carUnlock7 = "carUnlock7";
        public 	static string	UnLockItem_carUnlock8 = "carUnlock8";
        public 	static string	UnLockItem_carUnlock9 = "carUnlock9";
        public 	static string	UnLockItem_carUnlock10 = "carUnlock10";
        public 	static string	UnLockItem_carUnlock11 = "carUnlock11";
        public 	static string	UnLockItem_carUnlock12 = "carUnlock12";
        public 	static string	UnLockItem_carUnlock13 = "carUnlock13";
        public 	static string	UnLockItem_carUnlock14 = "carUnlock14";
        public 	static string	UnLockItem_carUnlock15 = "carUnlock15";
        public 	static string	UnLockItem_carUnlock16 = "carUnlock16";
        /// <summary>
        /// Paint, wheel and board unlocks are single keys, not one per car or per part number.
        /// </summary>
        public 	static string	UnLockItem_carPaintUnlock = "carPaintUnlock";
        public 	static string	UnLockItem_carWheelUnlock = "carWheelUnlock";
        /// <summary>
        /// This value spells the part "Board", while the item keys use "Borad". The strings differ,
        /// so neither can be built from the other by swapping a prefix or suffix.
        /// </summary>
        public 	static string	UnLockItem_carBoardUnlock = "carBoardUnlock";
        /// <summary>
        /// There are five upgrade keys, carUpgrade1 to carUpgrade5. Their values hold no car
        /// number, unlike carUnlockN and the item keys.
        /// </summary>
        public 	static string	UnLockItem_carUpgrade1 = "carUpgrade1";
        public 	static string	UnLockItem_carUpgrade2 = "carUpgrade2";
        public 	static string	UnLockItem_carUpgrade3 = "carUpgrade3";
        public 	static string	UnLockItem_carUpgrade4 = "carUpgrade4";
        public 	static string	UnLockItem_carUpgrade5 = "carUpgrade5";
        /// <summary>
        /// Only one game mode unlock key exists, gamemodeUnlock1.
        /// </summary>
        public 	static string	UnLockItem_gamemodeUnlock1 = "gamemodeUnlock1";
        /// <summary>
        /// The unlock type values are plain words. The combined ones join two single types in a
        /// fixed order, so a match needs that exact order: "DollarAndCoin" is not among them.
        /// </summary>
        public 	static string	UnlockType_Coin = "Coin";
        public 	static string	UnlockType_Dollar = "Dollar";
        public 	static string	UnlockType_WatchAd = "WatchAd";
        /// <summary>
        /// The three combined types cover each pair of Coin, Dollar and WatchAd once.
        /// WatchAdAndDollar puts WatchAd first, while the other two start with Coin.
        /// </summary>
        public 	static string	UnlockType_CoinAndDollar = "CoinAndDollar";
        public 	static string	UnlockType_CoinAndWatchAd = "CoinAndWatchAd";
        public 	static string	UnlockType_WatchAdAndDollar = "WatchAdAndDollar";
        /// <summary>
        /// Gift and Tip are standalone types and appear in no combined value.
        /// </summary>
        public 	static string	UnlockType_Gift = "Gift";
        public 	static string	UnlockType_Tip = "Tip";
        /// <summary>
        /// The item type values are Vehicle, Wheel, Paint, Scene and GameMode. Of the three part
        /// names in the item keys, only Paint and Wheel match an ItemType value exactly.
        /// </summary>
        public 	static string	ItemType_Vehicle = "Vehicle";
        public 	static string	ItemType_Wheel = "Wheel";
        public 	static string	ItemType_Paint = "Paint";
        public 	static string	ItemType_Scene = "Scene";
        /// <summary>
        /// GameMode is the last of the 415 fields. A new key keeps the no-shared-value property
        /// only if its value differs from every existing one.
        /// </summary>
        public 	static string	ItemType_GameMode = "GameMode";
    }
}
