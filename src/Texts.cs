/*
 * Holds every visible string of the wizard, one object per interface language, exposed through the
 * static Ru and En instances. Both instances set the same fields, so switching language means
 * reading the same field names from the other instance. The fields are public and writable;
 * readonly only fixes which object Ru and En refer to.
 */
using System;

namespace DotmSetup
{
	internal sealed class Texts
	{
		public string WindowTitle;

		public string Brand;

		public string Subtitle;

		public string IsoLabel;

		public string IsoCue;

		public string OutLabel;

		public string OutCue;

		public string Browse;

		public string ModeLabel;

		/// <summary>
		/// The ModeRu and ModeOrig fields form two title, subtitle and hint triples, the three text
		/// parts a MenuOption card displays.
		/// </summary>
		public string ModeRuTitle;

		public string ModeRuSub;

		public string ModeRuHint;

		public string ModeOrigTitle;

		public string ModeOrigSub;

		public string ModeOrigHint;

		public string Install;

		public string Installing;

		public string StatusIdle;

		public string Done;

		public string ErrorStatus;

		public string IsoInvalid;

		public string OutInvalid;

		public string SuccessPrompt;

		/// <summary>
		/// Ends with a colon and a space, so anything appended after it reads as its continuation.
		/// </summary>
		public string ErrorPrompt;

		public string ClosingPrompt;

		public string BrowseIsoTitle;

		/// <summary>
		/// Uses the description|pattern pair syntax of Windows Forms file dialog filters: one pair
		/// for .iso files and one for all files, so the bar-separated parts must stay even in
		/// number.
		/// </summary>
		public string IsoFilter;

		public string BrowseOutDesc;

		public string RequirementsTitle;

		/// <summary>
		/// Requirements and Package are string arrays of any length, the same type as
		/// InfoSection.Lines; both instances list five requirements and three package entries.
		/// </summary>
		public string[] Requirements;

		public string PackageTitle;

		public string[] Package;

		public string LegalTitle;

		public string Legal;

		/// <summary>
		/// Footer holds its own copy of the version text, so editing Version does not change it and
		/// the two must be kept in step.
		/// </summary>
		public string Footer;

		public string Log;

		public string LogTitle;

		public string LogOpen;

		public string LogClose;

		public string WarningTitle;

		public string ErrorTitle;

		public string Ok;

		public string Yes;

		public string No;

		/// <summary>
		/// LanguageTitle and LanguageSubtitle swap between the two instances: each puts its own
		/// wording in the title and the other language's wording in the subtitle.
		/// </summary>
		public string LanguageTitle;

		public string LanguageSubtitle;

		/// <summary>
		/// LanguageRu and LanguageEn hold the same values in both instances, so each language name
		/// always appears in its own script.
		/// </summary>
		public string LanguageRu;

		public string LanguageEn;

		public string LanguageRuSub;

		public string LanguageEnSub;

		public string HintSelect;

		public string Briefing;

		public string Version;

		/// <summary>
		/// Created by the type's static initializer before Ru is first read; every field is set, so
		/// none is left null here.
		/// </summary>
		public static readonly Texts Ru = new Texts
		{
			WindowTitle = "Transformers: Dark of the Moon — установка",
			Brand = "DOTM // УСТАНОВЩИК",
			Subtitle = "PC-порт и локализация",
			IsoLabel = "ISO ИГРЫ XBOX 360",
			IsoCue = "Укажите образ игры (TU0, .iso)",
			OutLabel = "ПАПКА УСТАНОВКИ",
			OutCue = "Пустая папка для игры",
			Browse = "ОБЗОР",
			ModeLabel = "ВЕРСИЯ ИГРЫ",
			ModeRuTitle = "РУССКАЯ ВЕРСИЯ",
			ModeRuSub = "ЛОКАЛИЗАЦИЯ",
			ModeRuHint = "Русский текст, шрифты, субтитры и PC-экран настроек. Английский можно вернуть через SwitchLanguage.cmd.",
			ModeOrigTitle = "АНГЛИЙСКАЯ ВЕРСИЯ",
			ModeOrigSub = "ОРИГИНАЛЬНЫЕ ФАЙЛЫ",
			ModeOrigHint = "Стоковые языки игры: English, Deutsch, Français, Español, Italiano. Русского текста не будет.",
			Install = "УСТАНОВИТЬ",
			Installing = "УСТАНОВКА... ЭТО МОЖЕТ ЗАНЯТЬ НЕСКОЛЬКО МИНУТ.",
			StatusIdle = "Выберите ISO, папку и версию игры.",
			Done = "ГОТОВО.",
			ErrorStatus = "ОШИБКА УСТАНОВКИ.",
			IsoInvalid = "Укажите существующий ISO игры.",
			OutInvalid = "Укажите папку установки.",
			SuccessPrompt = "Установка завершена. Открыть папку с игрой?",
			ErrorPrompt = "Установка не завершилась. Журнал: ",
			ClosingPrompt = "Установка ещё идёт. Прервать?",
			BrowseIsoTitle = "Выберите образ игры",
			IsoFilter = "Образ Xbox 360 (*.iso)|*.iso|Все файлы (*.*)|*.*",
			BrowseOutDesc = "Выберите пустую папку для установки",
			RequirementsTitle = "СИСТЕМНЫЕ ТРЕБОВАНИЯ",
			Requirements = new string[]
			{
				"Windows 10/11 x64",
				"Процессор с AVX (Haswell / Bulldozer или новее)",
				"Видеокарта с Direct3D 12 и Shader Model 6.0",
				"8 ГБ ОЗУ и около 10 ГБ свободного места",
				"Своя легальная копия игры, базовая версия TU0"
			},
			PackageTitle = "В ПАКЕТЕ",
			Package = new string[]
			{
				"Готовый PC-порт и runtime-библиотеки",
				"Инструменты установки и ruplan",
				"Без ISO, default.xex и игровых файлов"
			},
			LegalTitle = "ПРАВОВАЯ ГРАНИЦА",
			Legal = "ISO и распакованные файлы остаются вашими локальными производными файлами. Не распространяйте их и не выкладывайте установленную игру.",
			Footer = "НЕОФИЦИАЛЬНЫЙ ФАНАТСКИЙ ПОРТ  //  v1.3.0",
			Log = "ЖУРНАЛ",
			LogTitle = "Журнал установки",
			LogOpen = "ОТКРЫТЬ ФАЙЛ ЖУРНАЛА",
			LogClose = "ЗАКРЫТЬ",
			WarningTitle = "Проверьте данные",
			ErrorTitle = "Ошибка",
			Ok = "OK",
			Yes = "ДА",
			No = "НЕТ",
			LanguageTitle = "ВЫБЕРИТЕ ЯЗЫК УСТАНОВЩИКА",
			LanguageSubtitle = "CHOOSE THE INSTALLER LANGUAGE",
			LanguageRu = "РУССКИЙ",
			LanguageEn = "ENGLISH",
			LanguageRuSub = "ЯЗЫК ИНТЕРФЕЙСА",
			LanguageEnSub = "INTERFACE LANGUAGE",
			HintSelect = "ВЫБЕРИТЕ ПУНКТ",
			Briefing = "СВОДКА",
			Version = "v1.3.0"
		};

		/// <summary>
		/// A field added to the class must be set here and in Ru as well; one left out stays null
		/// in that instance only.
		/// </summary>
		public static readonly Texts En = new Texts
		{
			WindowTitle = "Transformers: Dark of the Moon — Setup",
			Brand = "DOTM // INSTALLER",
			Subtitle = "PC port and localization",
			IsoLabel = "XBOX 360 GAME ISO",
			IsoCue = "Select your game image (TU0, .iso)",
			OutLabel = "INSTALL FOLDER",
			OutCue = "Empty folder for the game",
			Browse = "BROWSE",
			ModeLabel = "GAME VERSION",
			ModeRuTitle = "RUSSIAN VERSION",
			ModeRuSub = "LOCALIZATION",
			ModeRuHint = "Russian text, fonts, subtitles and the PC settings screen. You can switch back with SwitchLanguage.cmd.",
			ModeOrigTitle = "ENGLISH VERSION",
			ModeOrigSub = "ORIGINAL FILES",
			ModeOrigHint = "Stock game languages: English, Deutsch, Français, Español, Italiano. No Russian text.",
			Install = "INSTALL",
			Installing = "INSTALLING... THIS MAY TAKE SEVERAL MINUTES.",
			StatusIdle = "Choose the ISO, folder and game version.",
			Done = "DONE.",
			ErrorStatus = "INSTALLATION FAILED.",
			IsoInvalid = "Choose an existing game ISO.",
			OutInvalid = "Choose an install folder.",
			SuccessPrompt = "Installation complete. Open the game folder?",
			ErrorPrompt = "Installation failed. Log: ",
			ClosingPrompt = "Installation is still running. Abort?",
			BrowseIsoTitle = "Choose the game image",
			IsoFilter = "Xbox 360 image (*.iso)|*.iso|All files (*.*)|*.*",
			BrowseOutDesc = "Choose an empty folder for the installation",
			RequirementsTitle = "SYSTEM REQUIREMENTS",
			Requirements = new string[]
			{
				"Windows 10/11 x64",
				"AVX-capable CPU (Haswell / Bulldozer or newer)",
				"Direct3D 12 GPU with Shader Model 6.0",
				"8 GB of RAM and about 10 GB of free space",
				"Your own legal copy, base TU0 version"
			},
			PackageTitle = "IN THIS PACKAGE",
			Package = new string[]
			{
				"Prebuilt PC port and runtime libraries",
				"Setup tools and ruplan",
				"No ISO, default.xex or game files"
			},
			LegalTitle = "LEGAL BOUNDARY",
			Legal = "The ISO and extracted files remain your local derivative files. Do not redistribute them or the installed game.",
			Footer = "UNOFFICIAL FAN PORT  //  v1.3.0",
			Log = "LOG",
			LogTitle = "Installation log",
			LogOpen = "OPEN LOG FILE",
			LogClose = "CLOSE",
			WarningTitle = "Check your input",
			ErrorTitle = "Error",
			Ok = "OK",
			Yes = "YES",
			No = "NO",
			LanguageTitle = "CHOOSE THE INSTALLER LANGUAGE",
			LanguageSubtitle = "ВЫБЕРИТЕ ЯЗЫК УСТАНОВЩИКА",
			LanguageRu = "РУССКИЙ",
			LanguageEn = "ENGLISH",
			LanguageRuSub = "INTERFACE LANGUAGE",
			LanguageEnSub = "INSTALLER INTERFACE LANGUAGE",
			HintSelect = "SELECT AN OPTION",
			Briefing = "BRIEFING",
			Version = "v1.3.0"
		};
	}
}
