/*
 * Gives the program typed, read-only access to strings and one icon stored in the assembly's
 * embedded resources, so UI code can write Resources.Title instead of looking keys up by hand.
 * Each property getter passes its own name as the lookup key to one shared ResourceManager. The
 * ResourceManager property creates that manager on first use and keeps it in a static field. The
 * Culture value is passed with every lookup, and while it is null the manager uses the current
 * thread's UI culture. Strings are not cached in this class, so a change to Culture affects the
 * next property read.
 */
namespace EasyCrypter.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Holds the single manager built lazily by the ResourceManager getter. It stays null until
        /// the first read of any property and is then reused for the rest of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture handed to every GetString and GetObject call below. It stays null unless the
        /// Culture setter is used, and a null culture makes the manager resolve against the calling
        /// thread's CurrentUICulture at the moment of each lookup.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor does nothing. All members are static, so callers read resources without
        /// ever creating an instance.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The manager is bound to the base name EasyCrypter.Properties.Resources in this
            // class's own assembly. Building it does not check that such an embedded resource
            // exists, so a wrong name only shows up later, as a MissingManifestResourceException
            // on the first lookup that finds no neutral resources.
            get {
                // The null check and the assignment are not locked. Two threads reading for the
                // first time together may each build a manager; the later assignment is kept, and
                // both instances read the same embedded resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EasyCrypter.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns only what was last set here, not the thread culture actually in use, so null
            // means the thread's UI culture decides.
            get {
                return resourceCulture;
            }
            // Setting a specific culture makes every property below look in that culture's
            // resources first, then fall back through its parent cultures to the neutral
            // resources. Setting null again restores the thread's UI culture. The new value
            // applies from the next property read.
            set {
                resourceCulture = value;
            }
        }
        
        internal static string About {
            get {
                // Every string property follows this pattern. It returns the string GetString
                // finds for the key equal to the property name, under resourceCulture. If no entry
                // with that key exists in the chosen culture or any fallback, it returns null
                // rather than throwing.
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static string Agree {
            get {
                return ResourceManager.GetString("Agree", resourceCulture);
            }
        }
        
        internal static string AllFilesSuccessDec {
            get {
                // AllFilesSuccessDec and AllFilesSuccessEnc are separate keys from FileSuccessDec
                // and FileSuccessEnc further down. Each property reads only its own entry, so
                // editing one entry in the .resx leaves the others unchanged.
                return ResourceManager.GetString("AllFilesSuccessDec", resourceCulture);
            }
        }
        
        internal static string AllFilesSuccessEnc {
            get {
                return ResourceManager.GetString("AllFilesSuccessEnc", resourceCulture);
            }
        }
        
        internal static string AllRightsReserved {
            get {
                return ResourceManager.GetString("AllRightsReserved", resourceCulture);
            }
        }
        
        internal static string AnsWord {
            get {
                return ResourceManager.GetString("AnsWord", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CheckUpdate {
            get {
                return ResourceManager.GetString("CheckUpdate", resourceCulture);
            }
        }
        
        internal static string Completed {
            get {
                // Completed and CompleteReg are distinct keys despite the similar names. A caller
                // that uses the wrong property gets a different entry with no error.
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }
        
        internal static string CompleteReg {
            get {
                return ResourceManager.GetString("CompleteReg", resourceCulture);
            }
        }
        
        internal static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        
        internal static string CopyToBufer {
            get {
                return ResourceManager.GetString("CopyToBufer", resourceCulture);
            }
        }
        
        internal static string DataProcessingError {
            get {
                return ResourceManager.GetString("DataProcessingError", resourceCulture);
            }
        }
        
        internal static string Decline {
            get {
                return ResourceManager.GetString("Decline", resourceCulture);
            }
        }
        
        internal static string Decrypt {
            get {
                return ResourceManager.GetString("Decrypt", resourceCulture);
            }
        }
        
        internal static string DecryptFiles {
            get {
                return ResourceManager.GetString("DecryptFiles", resourceCulture);
            }
        }
        
        internal static string DecyptingProgress {
            get {
                // The key is passed exactly as the property is spelled. The .resx entry must carry
                // the same spelling, or this getter returns null.
                return ResourceManager.GetString("DecyptingProgress", resourceCulture);
            }
        }
        
        internal static string DonNotCheckUpdate {
            get {
                // Like the other getters, this returns the stored text only. Whether update checks
                // actually run is decided by the Preference calls in the update dialog, not by
                // this string.
                return ResourceManager.GetString("DonNotCheckUpdate", resourceCulture);
            }
        }
        
        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        internal static string EncDec {
            get {
                return ResourceManager.GetString("EncDec", resourceCulture);
            }
        }
        
        internal static string Encrypt {
            get {
                return ResourceManager.GetString("Encrypt", resourceCulture);
            }
        }
        
        internal static string EncryptFiles {
            get {
                return ResourceManager.GetString("EncryptFiles", resourceCulture);
            }
        }
        
        internal static string EncyptingProgress {
            get {
                return ResourceManager.GetString("EncyptingProgress", resourceCulture);
            }
        }
        
        internal static string EnterKey {
            get {
                // Read by the text window as the caption of the first key prompt. It is shown
                // before the program knows whether the text will be encrypted or decrypted.
                return ResourceManager.GetString("EnterKey", resourceCulture);
            }
        }
        
        internal static string EnterKeyDe {
            get {
                return ResourceManager.GetString("EnterKeyDe", resourceCulture);
            }
        }
        
        internal static string EnterKeyEn {
            get {
                // EnterKeyEn and EnterKeyEn2 are separate entries. The text window uses
                // EnterKeyEn2 as the caption of its confirmation prompt, which it shows only when
                // encrypting.
                return ResourceManager.GetString("EnterKeyEn", resourceCulture);
            }
        }
        
        internal static string EnterKeyEn2 {
            get {
                return ResourceManager.GetString("EnterKeyEn2", resourceCulture);
            }
        }
        
        internal static string EnterText {
            get {
                // When its input box is empty, the text window writes this string into that box
                // instead of opening a key dialog.
                return ResourceManager.GetString("EnterText", resourceCulture);
            }
        }
        
        internal static string ErEmptyFileError {
            get {
                // The properties starting with Er are error message keys. Each lookup is
                // independent, so a missing entry gives null for that one message only, and the
                // caller shows that null as it is.
                return ResourceManager.GetString("ErEmptyFileError", resourceCulture);
            }
        }
        
        internal static string ErEncryptionError {
            get {
                return ResourceManager.GetString("ErEncryptionError", resourceCulture);
            }
        }
        
        internal static string ErFileCiphered {
            get {
                return ResourceManager.GetString("ErFileCiphered", resourceCulture);
            }
        }
        
        internal static string ErInitError {
            get {
                return ResourceManager.GetString("ErInitError", resourceCulture);
            }
        }
        
        internal static string ErNoCryptFileError {
            get {
                return ResourceManager.GetString("ErNoCryptFileError", resourceCulture);
            }
        }
        
        internal static string ErOpenFileError {
            get {
                return ResourceManager.GetString("ErOpenFileError", resourceCulture);
            }
        }
        
        internal static string ErProcessFileError {
            get {
                return ResourceManager.GetString("ErProcessFileError", resourceCulture);
            }
        }
        
        internal static string ErProcessTextError {
            get {
                return ResourceManager.GetString("ErProcessTextError", resourceCulture);
            }
        }
        
        internal static string ErReadDataFileError {
            get {
                return ResourceManager.GetString("ErReadDataFileError", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                // Error and ErrorsDuring sit among the Er-prefixed keys because the properties
                // follow the ordinal order of the key names.
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ErrorsDuring {
            get {
                return ResourceManager.GetString("ErrorsDuring", resourceCulture);
            }
        }
        
        internal static string ErWriteDataFileError {
            get {
                return ResourceManager.GetString("ErWriteDataFileError", resourceCulture);
            }
        }
        
        internal static string ErWrongDataError {
            get {
                return ResourceManager.GetString("ErWrongDataError", resourceCulture);
            }
        }
        
        internal static string ErWrongKeyError {
            get {
                return ResourceManager.GetString("ErWrongKeyError", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon fc {
            get {
                // Unlike the string properties, this one fetches an object and casts it to Icon. A
                // missing key yields null, which the cast passes through. A resource of any other
                // type throws InvalidCastException at the cast.
                object obj = ResourceManager.GetObject("fc", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        internal static string FileBusy {
            get {
                return ResourceManager.GetString("FileBusy", resourceCulture);
            }
        }
        
        internal static string FileCipheredByAnotherKey {
            get {
                return ResourceManager.GetString("FileCipheredByAnotherKey", resourceCulture);
            }
        }
        
        internal static string FileSizeLimitation {
            get {
                return ResourceManager.GetString("FileSizeLimitation", resourceCulture);
            }
        }
        
        internal static string FileSizeLimitWarningMessage {
            get {
                // FileSizeLimitation and FileSizeLimitWarningMessage are two independent keys.
                // This getter does not combine them, and any combining is left to the caller.
                return ResourceManager.GetString("FileSizeLimitWarningMessage", resourceCulture);
            }
        }
        
        internal static string FileSuccessDec {
            get {
                return ResourceManager.GetString("FileSuccessDec", resourceCulture);
            }
        }
        
        internal static string FileSuccessDecShort {
            // Each Short variant is a separate entry. It is not derived from the full message by
            // truncation, so both must be kept in the .resx for every culture that overrides
            // either.
            get {
                return ResourceManager.GetString("FileSuccessDecShort", resourceCulture);
            }
        }
        
        internal static string FileSuccessEnc {
            get {
                return ResourceManager.GetString("FileSuccessEnc", resourceCulture);
            }
        }
        
        internal static string FileSuccessEncShort {
            get {
                return ResourceManager.GetString("FileSuccessEncShort", resourceCulture);
            }
        }
        
        internal static string FullFunc {
            get {
                return ResourceManager.GetString("FullFunc", resourceCulture);
            }
        }
        
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        internal static string IfYouArePreviously {
            get {
                return ResourceManager.GetString("IfYouArePreviously", resourceCulture);
            }
        }
        
        internal static string IfYouHave {
            get {
                return ResourceManager.GetString("IfYouHave", resourceCulture);
            }
        }
        
        internal static string Illegal {
            get {
                return ResourceManager.GetString("Illegal", resourceCulture);
            }
        }
        
        internal static string IncorrectAnswer {
            get {
                return ResourceManager.GetString("IncorrectAnswer", resourceCulture);
            }
        }
        
        internal static string IncorrectKey {
            get {
                return ResourceManager.GetString("IncorrectKey", resourceCulture);
            }
        }
        
        internal static string InvalidRegNumber {
            get {
                return ResourceManager.GetString("InvalidRegNumber", resourceCulture);
            }
        }
        
        internal static string KeyNotEnter {
            get {
                return ResourceManager.GetString("KeyNotEnter", resourceCulture);
            }
        }
        
        internal static string KeysNotConcur {
            get {
                // Shown by the text window when the confirmation key differs from the first key.
                // Encryption is then abandoned.
                return ResourceManager.GetString("KeysNotConcur", resourceCulture);
            }
        }
        
        internal static string LoadWithOS {
            get {
                return ResourceManager.GetString("LoadWithOS", resourceCulture);
            }
        }
        
        internal static string MessageWithText {
            get {
                // Read into the text window's mInfoBlock field when that window is created. It is
                // then appended, after two line breaks, to every encrypted result.
                return ResourceManager.GetString("MessageWithText", resourceCulture);
            }
        }
        
        internal static string NewVersionAvail {
            get {
                return ResourceManager.GetString("NewVersionAvail", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NotEntered {
            get {
                return ResourceManager.GetString("NotEntered", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                // Short button labels such as OK, Yes, No and Cancel are ordinary string entries
                // too. They follow resourceCulture like every other key.
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string OldVersion {
            get {
                return ResourceManager.GetString("OldVersion", resourceCulture);
            }
        }
        
        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        internal static string Preparing {
            get {
                return ResourceManager.GetString("Preparing", resourceCulture);
            }
        }
        
        internal static string Problem {
            get {
                return ResourceManager.GetString("Problem", resourceCulture);
            }
        }
        
        internal static string ProcessedText {
            get {
                return ResourceManager.GetString("ProcessedText", resourceCulture);
            }
        }
        
        internal static string QuesToTech {
            get {
                return ResourceManager.GetString("QuesToTech", resourceCulture);
            }
        }
        
        internal static string QuesWord {
            get {
                return ResourceManager.GetString("QuesWord", resourceCulture);
            }
        }
        
        internal static string Quit {
            get {
                return ResourceManager.GetString("Quit", resourceCulture);
            }
        }
        
        internal static string RegCopy {
            get {
                return ResourceManager.GetString("RegCopy", resourceCulture);
            }
        }
        
        internal static string Registration {
            get {
                return ResourceManager.GetString("Registration", resourceCulture);
            }
        }
        
        internal static string Regnum {
            get {
                return ResourceManager.GetString("Regnum", resourceCulture);
            }
        }
        
        internal static string RegNumIsWritten {
            get {
                return ResourceManager.GetString("RegNumIsWritten", resourceCulture);
            }
        }
        
        internal static string RegProg {
            get {
                return ResourceManager.GetString("RegProg", resourceCulture);
            }
        }
        
        internal static string RegSucces {
            get {
                return ResourceManager.GetString("RegSucces", resourceCulture);
            }
        }
        
        internal static string RegText {
            get {
                return ResourceManager.GetString("RegText", resourceCulture);
            }
        }
        
        internal static string RegText2 {
            get {
                // RegText and RegText2 are two separate entries. Neither property builds on the
                // other.
                return ResourceManager.GetString("RegText2", resourceCulture);
            }
        }
        
        internal static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        internal static string Rights {
            get {
                return ResourceManager.GetString("Rights", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SkipReg {
            get {
                return ResourceManager.GetString("SkipReg", resourceCulture);
            }
        }
        
        internal static string SourceText {
            get {
                return ResourceManager.GetString("SourceText", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string StartWarning {
            get {
                return ResourceManager.GetString("StartWarning", resourceCulture);
            }
        }
        
        internal static string TextDeciphered {
            get {
                // The text window shows this after a successful decryption. TextEncrypted, two
                // properties below, is shown after a successful encryption.
                return ResourceManager.GetString("TextDeciphered", resourceCulture);
            }
        }
        
        internal static string TextEncrypted {
            get {
                return ResourceManager.GetString("TextEncrypted", resourceCulture);
            }
        }
        
        internal static string TextSizeLimitation {
            get {
                // Shown by the text window when an unregistered copy tries to encrypt more than
                // 500 characters. The limit itself is in that window's code, not in this resource.
                return ResourceManager.GetString("TextSizeLimitation", resourceCulture);
            }
        }
        
        internal static string Title {
            get {
                // Used by the text window as the caption of every message box it shows.
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        internal static string TitleVer {
            get {
                return ResourceManager.GetString("TitleVer", resourceCulture);
            }
        }
        
        internal static string TooShortKey {
            get {
                return ResourceManager.GetString("TooShortKey", resourceCulture);
            }
        }
        
        internal static string Toregister {
            get {
                return ResourceManager.GetString("Toregister", resourceCulture);
            }
        }
        
        internal static string TurnToTray {
            get {
                return ResourceManager.GetString("TurnToTray", resourceCulture);
            }
        }
        
        internal static string UnknownErrorSorry {
            get {
                // Shown by the text window when processing throws an exception, rather than
                // reporting an error code.
                return ResourceManager.GetString("UnknownErrorSorry", resourceCulture);
            }
        }
        
        internal static string UnregCopy {
            // UnregCopy and UnregisteredCopy are distinct keys that are read independently.
            get {
                return ResourceManager.GetString("UnregCopy", resourceCulture);
            }
        }
        
        internal static string UnregisteredCopy {
            get {
                return ResourceManager.GetString("UnregisteredCopy", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        internal static string WebSite {
            get {
                return ResourceManager.GetString("WebSite", resourceCulture);
            }
        }
        
        internal static string WorkText {
            get {
                return ResourceManager.GetString("WorkText", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                // The last key in the ordinal order. Keys added to the .resx later are placed by
                // name, not at the end.
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
