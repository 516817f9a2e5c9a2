/*
 * Holds menu and key handlers for the main form. Each language item passes its Language value to
 * LanguageSelection. LanguageSelection stores the choice as an int in the CurrentLanguage setting
 * and re-localizes the form only when the value changed. It then sets every language item's check
 * mark from the stored number. A digit sequence typed with Ctrl+Alt on the form opens the
 * TestOptions dialog and then reruns initDebugHiddenFeatures, which decides which import, device,
 * cloud and Korean menu items are visible.
 */
namespace eXport.GUIs.Main {
    
    
    public partial class eXport : global::System.Windows.Forms.Form {
        
        /// <summary>
        /// Sets menu-item visibility from one setting and from fixed values. The cloud items always
        /// end hidden and the other-devices item shown.
        /// </summary>
        private void initDebugHiddenFeatures() {
            this.importCSVToolStripMenuItem.Visible = global::eXport.Properties.Settings.Default.DebugHiddenFeatures;
            this.otherDevicesToolStripMenuItem.Visible = true;
            this.importCSVToolStripMenuItem.Visible = false;
            // bool.ToString gives "True" or "False", so the comparison below is true only when the
            // Korean item is hidden, and that item is then shown.
            this.visible_of_Korean = this.koreanToolStripMenuItem1.Visible.ToString();
            if ((this.visible_of_Korean == "False")) {
                this.koreanToolStripMenuItem1.Visible = true;
            }
            this.cloudToolStripMenuItem.Visible = false;
            this.toolStripMenuItem4Cloud.Visible = false;
        }

        private void eXport_KeyDown(object sender, global::System.Windows.Forms.KeyEventArgs e) {
            // KeyValue 48 to 57 are the top-row digit keys 0 to 9, so only Ctrl+Alt+digit presses
            // count. Numeric-keypad digits have other key values and are ignored.
            if ((e.Control && (e.Alt && ((e.KeyValue > 47) && (e.KeyValue < 58))))) {
                // Convert.ToChar on the key value gives the digit itself; for example, Ctrl+Alt+5
                // has KeyValue 53 and appends "5". The buffer keeps growing across presses until a
                // match.
                secret_passcode.Append(global::System.Convert.ToChar(e.KeyValue).ToString());
                // Contains finds the sequence anywhere in the buffer, so stray digits typed before
                // it do not prevent a match.
                if (secret_passcode.ToString().Contains("20190404")) {
                    global::eXport.GUIs.Advance.TestOptions testOptions = new global::eXport.GUIs.Advance.TestOptions();
                    // ShowDialog blocks until the dialog closes, so menu visibility is refreshed
                    // only after that.
                    testOptions.ShowDialog();
                    this.initDebugHiddenFeatures();
                    // A new, empty buffer means the full sequence must be typed again to reopen
                    // the dialog.
                    secret_passcode = new global::System.Text.StringBuilder();
                }
            }
        }

        /// <summary>
        /// Each language handler only forwards its Language value; check marks are set in
        /// LanguageSelection, not here.
        /// </summary>
        private void cestinaToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Cestina);
        }

        private void deutschToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Deutsch);
        }

        private void englishToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.English);
        }

        private void espanolToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Espanol);
        }

        private void finnishToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Finnish);
        }

        private void francaiseToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Francaise);
        }

        private void italianoToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Italiano);
        }

        private void simplifiedChineseToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.SimplifiedChinese);
        }

        private void japaneseToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Japanese);
        }

        private void koreanToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Korean);
        }

        private void polskiToolStripMenuItem_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Polska);
        }

        private void portuguesToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Portugues);
        }

        private void svenskaToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Svenska);
        }

        private void traditionalChineseToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.TraditionalChinese);
        }

        private void turkishToolStripMenuItem1_Click(object sender, global::System.EventArgs e) {
            this.LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language.Turkish);
        }

        /// <summary>
        /// The setting stores the enum cast to int, and the blocks below compare it with integer
        /// literals. Each literal must therefore equal its item's enum value for the right item to
        /// be checked. Choosing the language that is already current skips initLocalization(true)
        /// but still refreshes the check marks.
        /// </summary>
        private void LanguageSelection(global::eXport.APIs.Misc.LocalizationFonts.Language Language_Selection) {
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage != ((int)(Language_Selection)))) {
                global::eXport.Properties.Settings.Default.CurrentLanguage = ((int)(Language_Selection));
                // Passing true re-localizes the running form immediately, so the new language
                // shows without a restart.
                this.initLocalization(true);
            }
            // Selection - Czech
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 9)) {
                this.cestinaToolStripMenuItem1.Checked = true;
            }
            else {
                this.cestinaToolStripMenuItem1.Checked = false;
            }
            // Selection - Deutsch
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 7)) {
                this.deutschToolStripMenuItem1.Checked = true;
            }
            else {
                this.deutschToolStripMenuItem1.Checked = false;
            }
            // Selection - Czech
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 9)) {
                this.cestinaToolStripMenuItem1.Checked = true;
            }
            else {
                this.cestinaToolStripMenuItem1.Checked = false;
            }
            // Selection - Deutsch
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 7)) {
                this.deutschToolStripMenuItem1.Checked = true;
            }
            else {
                this.deutschToolStripMenuItem1.Checked = false;
            }
            // Selection - English
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 0)) {
                this.englishToolStripMenuItem1.Checked = true;
            }
            else {
                this.englishToolStripMenuItem1.Checked = false;
            }
            // Selection - Espanol
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 6)) {
                this.espanolToolStripMenuItem1.Checked = true;
            }
            else {
                this.espanolToolStripMenuItem1.Checked = false;
            }
            // Selection - Finnish
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 14)) {
                this.finnishToolStripMenuItem1.Checked = true;
            }
            else {
                this.finnishToolStripMenuItem1.Checked = false;
            }
            // Selection - Francaise
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 5)) {
                this.francaiseToolStripMenuItem1.Checked = true;
            }
            else {
                this.francaiseToolStripMenuItem1.Checked = false;
            }
            // Selection - Italiano
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 12)) {
                this.italianoToolStripMenuItem1.Checked = true;
            }
            else {
                this.italianoToolStripMenuItem1.Checked = false;
            }
            // Selection - Polska
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 8)) {
                this.polskiToolStripMenuItem.Checked = true;
            }
            else {
                this.polskiToolStripMenuItem.Checked = false;
            }
            // Selection - Portugues
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 10)) {
                this.portuguesToolStripMenuItem1.Checked = true;
            }
            else {
                this.portuguesToolStripMenuItem1.Checked = false;
            }
            // Selection - Svenska
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 13)) {
                this.svenskaToolStripMenuItem1.Checked = true;
            }
            else {
                this.svenskaToolStripMenuItem1.Checked = false;
            }
            // Selection - TraditionalChinese
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 2)) {
                this.traditionalChineseToolStripMenuItem1.Checked = true;
            }
            else {
                this.traditionalChineseToolStripMenuItem1.Checked = false;
            }
            // Selection - SimplifiedChinese
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 1)) {
                this.simplifiedChineseToolStripMenuItem1.Checked = true;
            }
            else {
                this.simplifiedChineseToolStripMenuItem1.Checked = false;
            }
            // Selection - Japanese
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 3)) {
                this.japaneseToolStripMenuItem1.Checked = true;
            }
            else {
                this.japaneseToolStripMenuItem1.Checked = false;
            }
            // Selection - Korean
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 4)) {
                this.koreanToolStripMenuItem1.Checked = true;
            }
            else {
                this.koreanToolStripMenuItem1.Checked = false;
            }
            // Selection - Turkish
            if ((global::eXport.Properties.Settings.Default.CurrentLanguage == 11)) {
                this.turkishToolStripMenuItem1.Checked = true;
            }
            else {
                this.turkishToolStripMenuItem1.Checked = false;
            }
        }
    }
}
