/*
 * Holds on-screen text as compile-time string constants, grouped by the screen they appear to
 * belong to: boot and warning screens, title menu, mission briefings, HUD, pause and options
 * menus, score entry, credits, results and the how-to-play page. Each constant is one display
 * line, so longer passages are split across consecutive numbers and read in ascending order.
 * Because these are const rather than static readonly, each use site gets the literal copied in at
 * compile time, so referencing assemblies must be rebuilt after a text change.
 */
namespace Shmup_GL
{
    /// <summary>
    /// The numeric suffix in each name is only an identifier. Numbering is not contiguous (str_0021
    /// is followed by str_0025), and source order does not always follow it. No name can be
    /// computed from a counter, and a new entry can take any free number.
    /// </summary>
    public class Texts
    {
        /// <summary>
        /// Boot-sequence lines. str_0007 through str_0015 make up one notice split across nine
        /// constants, which must stay in order to read correctly.
        /// </summary>
        public const string str_0000 = "PRESS FIRE";
        public const string str_0001 = "INSERT COIN";
        public const string str_0002 = "$2017. LOS IXTAREX STUDIO";
        public const string str_0003 = "BUILD 1.0";
        public const string str_0004 = "RAM  OK";
        public const string str_0005 = "ROM  OK";
        public const string str_0006 = "WARNING";
        public const string str_0007 = "THIS DEMO IS FOR USE IN ALL";
        public const string str_0008 = "COUNTRIES ON PLANET EARTH.";
        public const string str_0009 = "SALES, EXPORT, OR OPERATION";
        public const string str_0010 = "OUTSIDE THIS TERRITORY";
        public const string str_0011 = "IS STRICTLY PROHIBITED.";
        public const string str_0012 = "VIOLATION MAY CAUSE";
        public const string str_0013 = "COPYRIGHT AND TRADEMARK";
        public const string str_0014 = "INFRINGMENT AND INCUR";
        public const string str_0015 = "SEVERE PENALTIES.";
        public const string str_0016 = "PRESENTS";

        /// <summary>
        /// The trailing space is part of the value, so any text concatenated right after it starts
        /// one character later; trimming it changes the output. str_0049 ends the same way.
        /// </summary>
        public const string str_0017 = "HAWKWING ";
        /// <summary>
        /// Four lines of one disclaimer sentence, read from str_0018 to str_0021.
        /// </summary>
        public const string str_0018 = "THE SAMPLE LEVEL CONTAINED IN THIS DEMO";
        public const string str_0019 = "IS FROM A GAME CURRENTLY IN DEVELOPMENT";
        public const string str_0020 = "AND AS SUCH DO NOT REPRESENT THE CONTENT";
        public const string str_0021 = "AND QUALITY OF THE FINAL PRODUCT.";

        /// <summary>
        /// Five language names, str_0025 to str_0029, stored as plain display labels with no locale
        /// codes.
        /// </summary>
        public const string str_0025 = "ENGLISH";
        public const string str_0026 = "SPANISH";
        public const string str_0027 = "PORTUGUESE";
        public const string str_0028 = "FRENCH";
        public const string str_0029 = "GERMAN";

        /// <summary>
        /// Title menu entries. str_0036 is declared above str_0035, which makes no difference to
        /// constants, but it means neither numbering nor source order alone gives the list order.
        /// Check the use sites before relying on either.
        /// </summary>
        public const string str_0030 = "ARCADE";
        public const string str_0031 = "STORY";
        public const string str_0032 = "SURVIVAL";
        public const string str_0033 = "SCORES";
        public const string str_0034 = "OPTIONS";
        public const string str_0036 = "CREDITS";
        public const string str_0035 = "QUIT";

        /// <summary>
        /// Briefing screen. str_0040 to str_0042 are headings and labels, and str_0043 to str_0052
        /// are the message, one short line per constant. The double spaces after full stops in
        /// str_0046 and str_0050 are part of the text.
        /// </summary>
        public const string str_0040 = "MISSION BRIEFING";
        public const string str_0041 = "HEADQUARTER";
        public const string str_0042 = "PILOT";
        public const string str_0043 = "SALUTATIONS PILOT,";
        public const string str_0044 = "ONE OF OUR MINE HAS BEEN";
        public const string str_0045 = "ATTACKED BY AN UNKNOWN";
        public const string str_0046 = "THREAT.  WE NEED YOU TO";
        public const string str_0047 = "FIGHT BACK HOSTILES!";
        public const string str_0048 = "TO SUCCEED THIS TASK, YOU";
        public const string str_0049 = "WILL PILOT THE HAWKWING ";
        public const string str_0050 = "GR3 PROTOTYPE.  HUMANITY";
        public const string str_0051 = "FINEST WEAPONRY.";
        public const string str_0052 = "GOOD LUCK SOLDIER.";

        public const string str_0060 = "CHOOSE YOUR PILOT";
        public const string str_0061 = "JOYSTICKS OR ARROWS+X+C";

        /// <summary>
        /// Small fragments for score and time read-outs. str_0071 and str_0072 end with a space,
        /// and str_0073 is a bare colon.
        /// </summary>
        public const string str_0070 = "#";
        public const string str_0071 = "SCORE: ";
        public const string str_0072 = "TIME: ";
        public const string str_0073 = ":";

        public const string str_0074 = "HIGHSCORE";
        public const string str_0075 = "SCORE";
        public const string str_0076 = "HI ";

        public const string str_0080 = "OCEANIA";
        public const string str_0081 = "IGARASHI";

        /// <summary>
        /// Starts with a space, so appending it to a number such as 75 yields 75, a space, then the
        /// percent sign.
        /// </summary>
        public const string str_0082 = " %";

        /// <summary>
        /// Pause menu. This QUIT has the same value as str_0035 and str_0302 but is a separate
        /// constant, so editing one label leaves the others unchanged.
        /// </summary>
        public const string str_0095 = "GAME PAUSED";
        public const string str_0096 = "RESUME";
        public const string str_0097 = "RESTART";
        public const string str_0098 = "QUIT";

        /// <summary>
        /// Every option label here ends in a colon and a space, so a value can follow it. The
        /// exceptions are the title str_0100 and the two action items str_0114 and str_0115.
        /// str_0100 repeats the value of str_0034.
        /// </summary>
        public const string str_0100 = "OPTIONS";
        public const string str_0101 = "ARCADE MODE: ";
        public const string str_0102 = "RESOLUTION: ";
        public const string str_0103 = "FULLSCREEN: ";
        public const string str_0104 = "BORDERLESS: ";
        public const string str_0105 = "FILTER: ";
        public const string str_0106 = "BRIGHTNESS: ";
        public const string str_0107 = "ROTATION: ";
        public const string str_0108 = "SHOW FPS: ";
        public const string str_0109 = "VOLUME MUSIC: ";
        public const string str_0110 = "VOLUME SOUNDS: ";
        public const string str_0111 = "DEMO SOUNDS: ";
        public const string str_0114 = "RESET SCORES";
        public const string str_0115 = "BACK";

        public const string str_0120 = "EASY";
        public const string str_0121 = "HARD";
        public const string str_0122 = "KAIJU";

        /// <summary>
        /// Resolution choices with an asterisk between the two numbers. They are display strings
        /// only, and nothing in this class converts them to numbers.
        /// </summary>
        public const string str_0125 = "1280*720";
        public const string str_0126 = "1024*768";
        public const string str_0127 = "1680*1050";
        public const string str_0128 = "1920*1080";

        public const string str_0130 = "YES";
        public const string str_0131 = "NO";

        public const string str_0132 = "CRT";
        public const string str_0133 = "VGA";

        public const string str_0135 = ".....";
        public const string str_0136 = "I....";
        public const string str_0137 = "II...";
        public const string str_0138 = "III..";
        public const string str_0139 = "IIII.";
        public const string str_0140 = "IIIII";

        /// <summary>
        /// Four rotation choices: NONE first, then 90, 180 and 270 stored as text rather than
        /// numbers.
        /// </summary>
        public const string str_0146 = "NONE";
        public const string str_0147 = "90";
        public const string str_0148 = "180";
        public const string str_0149 = "270";

        public const string str_0155 = "ARE YOU SURE?";
        public const string str_0156 = "DONE";

        /// <summary>
        /// Ranking heading followed by the rank numbers 1 to 8, stored as strings in str_0171 to
        /// str_0178.
        /// </summary>
        public const string str_0170 = "RANKING";
        public const string str_0171 = "1";
        public const string str_0172 = "2";
        public const string str_0173 = "3";
        public const string str_0174 = "4";
        public const string str_0175 = "5";
        public const string str_0176 = "6";
        public const string str_0177 = "7";
        public const string str_0178 = "8";

        /// <summary>
        /// Initials entry. str_0182 to str_0210 run in unbroken order: an underscore, then the
        /// letters A to Z in str_0183 to str_0208, then a caret and END. Letter k of the alphabet
        /// (A = 1) is therefore str_0182 + k; for example, M (13) is str_0195.
        /// </summary>
        public const string str_0180 = "!TOP 10 RECORD!";
        public const string str_0181 = "SHOOT YOUR INITIALS";
        public const string str_0182 = "_";
        public const string str_0183 = "A";
        public const string str_0184 = "B";
        public const string str_0185 = "C";
        public const string str_0186 = "D";
        public const string str_0187 = "E";
        public const string str_0188 = "F";
        public const string str_0189 = "G";
        public const string str_0190 = "H";
        public const string str_0191 = "I";
        public const string str_0192 = "J";
        public const string str_0193 = "K";
        public const string str_0194 = "L";
        public const string str_0195 = "M";
        public const string str_0196 = "N";
        public const string str_0197 = "O";
        public const string str_0198 = "P";
        public const string str_0199 = "Q";
        public const string str_0200 = "R";
        public const string str_0201 = "S";
        public const string str_0202 = "T";
        public const string str_0203 = "U";
        public const string str_0204 = "V";
        public const string str_0205 = "W";
        public const string str_0206 = "X";
        public const string str_0207 = "Y";
        public const string str_0208 = "Z";
        public const string str_0209 = "^";
        public const string str_0210 = "END";
        public const string str_0211 = "FIRE TO VALID";
        public const string str_0212 = "BOMB TO BACK";

        /// <summary>
        /// Credits. Role lines and name lines are separate constants, and a name can appear more
        /// than once (str_0227 equals str_0252). Each copy has to be edited on its own.
        /// </summary>
        public const string str_0220 = "CREDITS:";
        public const string str_0221 = "VALDEN MARC";
        public const string str_0222 = "DESIGNER";
        public const string str_0223 = "PROGRAMMER";
        public const string str_0224 = "GRAPHICS";
        public const string str_0225 = "SOUNDS";
        public const string str_0226 = "ARTS";
        public const string str_0227 = "RIVOLI ANTOINE";
        public const string str_0228 = "MUSICS";
        public const string str_0229 = "KORVANE LUCAS";
        public const string str_0230 = "COVER ILLUSTRATION";

        public const string str_0235 = "TESTERS:";
        public const string str_0236 = "VALDEN CLARA";
        public const string str_0237 = "VALDEN EMMA";
        public const string str_0238 = "VALDEN HUGO";
        public const string str_0239 = "BRANDT NOAH";

        public const string str_0251 = "SPECIAL THANKS:";
        public const string str_0252 = "RIVOLI ANTOINE";
        public const string str_0253 = "BROTHER IN ARMS";
        public const string str_0254 = "KORVANE LUCAS";
        public const string str_0255 = "GENEROUS CONTRIBUTOR";
        public const string str_0256 = "MERCIER LEON";
        public const string str_0257 = "ROSSEL YANN";
        public const string str_0258 = "BLOOD BROTHERS";
        public const string str_0259 = "DEKKER TOM";
        public const string str_0260 = "BEHIND THE SCENE GUY";
        public const string str_0261 = "MONOGAME TEAM";
        public const string str_0262 = "MY WIFE AND MY DAUGHTER";
        public const string str_0263 = "TO SUPPORT ME ALL ALONG,";
        public const string str_0264 = "# LOVE YOU GIRLS #";

        public const string str_0265 = "ADDITIONAL CREDITS:";
        public const string str_0266 = "HEADQUARTER PORTRAIT IS A";
        public const string str_0267 = "MACROSS CAPTAIN GLOBAL HOMAGE";
        public const string str_0268 = "YASHICHI BONUS ITEM IS A";
        public const string str_0269 = "CAPCOM SHURIKEN EMBLEM HOMAGE";
        public const string str_0270 = "POWERED BY:";
        public const string str_0271 = "PRESENTED BY:";
        public const string str_0272 = "WWW.LOSGEEKOSSTUDIO.EXAMPLE";
        public const string str_0273 = "THANK YOU FOR PLAYING";

        /// <summary>
        /// Closing messages. str_0277 to str_0279 form one sentence over three lines.
        /// </summary>
        public const string str_0274 = "YOU SHOULD TRY HARDER!";
        public const string str_0275 = "HARDEST MODE UNLOCKED!";
        public const string str_0276 = "YOU MASTERED THE DEMO!";
        public const string str_0277 = "IF YOU HAD FUN WITH DEMO,";
        public const string str_0278 = "CONSIDER MAKING A DONATION";
        public const string str_0279 = "ON MY ITCH.IO'S PAGE FOR #!";

        /// <summary>
        /// Each value starts with two spaces, which indent it wherever it is drawn. str_0280 and
        /// str_0281 are identical, as are str_0284 and str_0286.
        /// </summary>
        public const string str_0280 = "  LOSGEEKOSSTUDIO";
        public const string str_0281 = "  LOSGEEKOSSTUDIO";
        public const string str_0282 = "  RIVOLIGAMES";
        public const string str_0283 = "  SOLOFORGEGAMES";
        public const string str_0284 = "  PIXELHERON";
        public const string str_0285 = "  INKCOMET";
        public const string str_0286 = "  PIXELHERON";
        public const string str_0287 = "  KORVANE.LUCAS.ARTIST";

        /// <summary>
        /// str_0298 has the same value as str_0272, and the two must be kept in step by hand.
        /// </summary>
        public const string str_0298 = "WWW.LOSGEEKOSSTUDIO.EXAMPLE";
        public const string str_0299 = "MAIL: CONTACT@LOSGEEKOSSTUDIO.EXAMPLE";

        /// <summary>
        /// Game-over menu. str_0302 repeats the QUIT value of str_0035 and str_0098.
        /// </summary>
        public const string str_0300 = "GAME OVER";
        public const string str_0301 = "RETRY";
        public const string str_0302 = "QUIT";

        /// <summary>
        /// Results screen labels for two players. Labels meant to precede a value end in a colon
        /// and a space, while str_0305, str_0306 and str_0313 stand alone.
        /// </summary>
        public const string str_0305 = "CONGRATULATIONS";
        public const string str_0306 = "YOU BEAT THE ARCADE DEMO!";
        public const string str_0307 = "P1 SCORE: ";
        public const string str_0308 = "ENEMIES: ";
        public const string str_0309 = "TIME: ";
        public const string str_0310 = "P1 DEATHS: ";
        public const string str_0311 = "SECRETS: ";
        public const string str_0312 = "P2 SCORE: ";
        public const string str_0313 = "RECORD";
        public const string str_0314 = "P2 DEATHS: ";

        /// <summary>
        /// Debriefing dialogue. str_0328 to str_0331 are one message over four lines, and str_0326
        /// repeats str_0041.
        /// </summary>
        public const string str_0325 = "MISSION DEBRIEFING";
        public const string str_0326 = "HEADQUARTER";
        public const string str_0328 = "WELL DONE, THE MINE IS";
        public const string str_0329 = "NOW SECURED AGAIN, BUT";
        public const string str_0330 = "WE STILL DON'T KNOW WHO";
        public const string str_0331 = "ORDERED THIS ATTACK...";

        public const string str_0332 = "UNKNOWN";
        public const string str_0333 = "SO YOU THINK YOU'VE WON?";
        public const string str_0334 = "STUPID HUMANS!";
        public const string str_0335 = "";
        public const string str_0336 = "ALL THIS WAS JUST A SIMPLE";
        public const string str_0337 = "DIVERSION...";
        public const string str_0338 = "WHO THE HELL ARE YOU?";

        public const string str_0343 = "CHIEF IGA... NO... NOT YET!";
        public const string str_0344 = "I AM GALACTIC MASTER NOW!";
        public const string str_0345 = "MOUHAHAHAHAHA!";

        public const string str_0348 = "PILOTS, WE HAVE JUST";
        public const string str_0349 = "RECEIVED A NEW REPORT:";
        public const string str_0350 = "EARTH HAS JUST BEEN";
        public const string str_0351 = "ATTACKED!!!";

        public const string str_0355 = "LET'S GO BACK TO EARTH!";
        public const string str_0356 = "TIME FOR REVENGE!";

        public const string str_0360 = "TIME TO CHOOSE YOUR";
        public const string str_0361 = "PATH WISELY SOLDIER!";
        public const string str_0362 = "WARNING, HUGE LIFE";
        public const string str_0363 = "FORM DETECTED!";

        public const string str_0365 = "ROGER THAT!";

        public const string str_0370 = "CYBER-STRUGG";
        public const string str_0371 = "I WILL CRUSH YOU,";
        public const string str_0372 = "HUMANS!!!";

        /// <summary>
        /// How-to-play page. Each action label is followed by two lines: a controller button, then
        /// a keyboard key. For example, str_0404 pairs with str_0405 and str_0406. Keep each triple
        /// together when renumbering.
        /// </summary>
        public const string str_0400 = "HOW TO PLAY";
        public const string str_0401 = "SHOT:";
        public const string str_0402 = "USE [A] BUTTON";
        public const string str_0403 = "OR [SPACE] KEY";
        public const string str_0404 = "BOMB A MODULE:";
        public const string str_0405 = "USE [B] BUTTON";
        public const string str_0406 = "OR [LEFT ALT] KEY";
        public const string str_0407 = "DODGE/BARREL ROLL:";
        public const string str_0408 = "USE [X] BUTTON";
        public const string str_0409 = "OR [LEFT CTRL] KEY";
        public const string str_0410 = "THROW WEAPON:";
        public const string str_0411 = "USE [Y] BUTTON";
        public const string str_0412 = "OR [LEFT SHIFT] KEY";
    }
}
