/*
 * Code-behind for a product editor form in which each limited text field has a companion set of
 * display elements showing its character cap, how many characters are used and how many remain.
 * The constructor sets each field's MaxLength and seeds its three displays, with zero used and the
 * full cap remaining. From then on, one TextChanged handler per field recomputes the used and
 * remaining counts. The limit is read back from the field's own MaxLength, so constructor and
 * handlers stay in step. On unload, if the shared helper allows, the view unregisters its element
 * names and drops its data context.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class AmznProductEditorNoTabsView : UserControl
    {
        /// <summary>
        /// Each cap group follows the same steps: set MaxLength, then copy it into the max display,
        /// write "0" as used and copy it again as remaining. The displays are derived from
        /// MaxLength rather than typed twice, so changing a cap here changes both the limit and
        /// what the user sees.
        /// </summary>
        public AmznProductEditorNoTabsView()
        {
            // Must run first: the named elements used below are only assigned once the markup has
            // been loaded, and touching them before this would dereference null.
            this.InitializeComponent();

            // The SKU cap is the only one taken from the view model's shared constant rather than
            // written here, so it follows whatever value that constant holds.
            this.txtSKUMaxChars.MaxLength = MainWindowViewModel.MaxCharsForSKU;
            this.txtMaxCharsForSKU.Text = this.txtSKUMaxChars.MaxLength.ToString();
            // The used and remaining displays start from a blank field; if the bound text arrives
            // later, the TextChanged handlers overwrite these starting values.
            this.txtSKUCharsUsed.Text = "0";
            this.txtSKUCharsRemaining.Text = this.txtSKUMaxChars.MaxLength.ToString();

            // The manufacturer field gets a cap but no max, used or remaining displays, and it has
            // no TextChanged handler here, so its count is never shown.
            this.tb_Mfg.MaxLength = 100;

            // The title allows 200 characters, twice the bullet, platinum and keyword fields
            // below.
            this.txtTitleMaxChars.MaxLength = 200;
            this.txtMaxCharsForTitle.Text = this.txtTitleMaxChars.MaxLength.ToString();
            this.txtTitleCharsUsed.Text = "0";
            this.txtTitleCharsRemaining.Text = this.txtTitleMaxChars.MaxLength.ToString();

            // The five bullet fields each get an identical 100-character cap and displays; a
            // change to one group does not carry over to the others.
            this.txtBullet1MaxChars.MaxLength = 100;
            this.txtMaxCharsForBullet1.Text = this.txtBullet1MaxChars.MaxLength.ToString();
            this.txtBullet1CharsUsed.Text = "0";
            this.txtBullet1CharsRemaining.Text = this.txtBullet1MaxChars.MaxLength.ToString();

            this.txtBullet2MaxChars.MaxLength = 100;
            this.txtMaxCharsForBullet2.Text = this.txtBullet2MaxChars.MaxLength.ToString();
            this.txtBullet2CharsUsed.Text = "0";
            this.txtBullet2CharsRemaining.Text = this.txtBullet2MaxChars.MaxLength.ToString();

            this.txtBullet3MaxChars.MaxLength = 100;
            this.txtMaxCharsForBullet3.Text = this.txtBullet3MaxChars.MaxLength.ToString();
            this.txtBullet3CharsUsed.Text = "0";
            this.txtBullet3CharsRemaining.Text = this.txtBullet3MaxChars.MaxLength.ToString();

            this.txtBullet4MaxChars.MaxLength = 100;
            this.txtMaxCharsForBullet4.Text = this.txtBullet4MaxChars.MaxLength.ToString();
            this.txtBullet4CharsUsed.Text = "0";
            this.txtBullet4CharsRemaining.Text = this.txtBullet4MaxChars.MaxLength.ToString();

            this.txtBullet5MaxChars.MaxLength = 100;
            this.txtMaxCharsForBullet5.Text = this.txtBullet5MaxChars.MaxLength.ToString();
            this.txtBullet5CharsUsed.Text = "0";
            this.txtBullet5CharsRemaining.Text = this.txtBullet5MaxChars.MaxLength.ToString();

            // The five platinum fields repeat the bullet pattern with the same 100-character cap.
            this.txtPlatinum1MaxChars.MaxLength = 100;
            this.txtMaxCharsForPlatinum1.Text = this.txtPlatinum1MaxChars.MaxLength.ToString();
            this.txtPlatinum1CharsUsed.Text = "0";
            this.txtPlatinum1CharsRemaining.Text = this.txtPlatinum1MaxChars.MaxLength.ToString();

            this.txtPlatinum2MaxChars.MaxLength = 100;
            this.txtMaxCharsForPlatinum2.Text = this.txtPlatinum2MaxChars.MaxLength.ToString();
            this.txtPlatinum2CharsUsed.Text = "0";
            this.txtPlatinum2CharsRemaining.Text = this.txtPlatinum2MaxChars.MaxLength.ToString();

            this.txtPlatinum3MaxChars.MaxLength = 100;
            this.txtMaxCharsForPlatinum3.Text = this.txtPlatinum3MaxChars.MaxLength.ToString();
            this.txtPlatinum3CharsUsed.Text = "0";
            this.txtPlatinum3CharsRemaining.Text = this.txtPlatinum3MaxChars.MaxLength.ToString();

            this.txtPlatinum4MaxChars.MaxLength = 100;
            this.txtMaxCharsForPlatinum4.Text = this.txtPlatinum4MaxChars.MaxLength.ToString();
            this.txtPlatinum4CharsUsed.Text = "0";
            this.txtPlatinum4CharsRemaining.Text = this.txtPlatinum4MaxChars.MaxLength.ToString();

            this.txtPlatinum5MaxChars.MaxLength = 100;
            this.txtMaxCharsForPlatinum5.Text = this.txtPlatinum5MaxChars.MaxLength.ToString();
            this.txtPlatinum5CharsUsed.Text = "0";
            this.txtPlatinum5CharsRemaining.Text = this.txtPlatinum5MaxChars.MaxLength.ToString();

            // The five keyword fields also use 100 characters each, separate from the single
            // generic keywords field further down.
            this.txtKeyword1MaxChars.MaxLength = 100;
            this.txtMaxCharsForKeyword1.Text = this.txtKeyword1MaxChars.MaxLength.ToString();
            this.txtKeyword1CharsUsed.Text = "0";
            this.txtKeyword1CharsRemaining.Text = this.txtKeyword1MaxChars.MaxLength.ToString();

            this.txtKeyword2MaxChars.MaxLength = 100;
            this.txtMaxCharsForKeyword2.Text = this.txtKeyword2MaxChars.MaxLength.ToString();
            this.txtKeyword2CharsUsed.Text = "0";
            this.txtKeyword2CharsRemaining.Text = this.txtKeyword2MaxChars.MaxLength.ToString();

            this.txtKeyword3MaxChars.MaxLength = 100;
            this.txtMaxCharsForKeyword3.Text = this.txtKeyword3MaxChars.MaxLength.ToString();
            this.txtKeyword3CharsUsed.Text = "0";
            this.txtKeyword3CharsRemaining.Text = this.txtKeyword3MaxChars.MaxLength.ToString();

            this.txtKeyword4MaxChars.MaxLength = 100;
            this.txtMaxCharsForKeyword4.Text = this.txtKeyword4MaxChars.MaxLength.ToString();
            this.txtKeyword4CharsUsed.Text = "0";
            this.txtKeyword4CharsRemaining.Text = this.txtKeyword4MaxChars.MaxLength.ToString();

            this.txtKeyword5MaxChars.MaxLength = 100;
            this.txtMaxCharsForKeyword5.Text = this.txtKeyword5MaxChars.MaxLength.ToString();
            this.txtKeyword5CharsUsed.Text = "0";
            this.txtKeyword5CharsRemaining.Text = this.txtKeyword5MaxChars.MaxLength.ToString();

            // Generic keywords get a 1000-character cap, ten times a single keyword field.
            this.txtGenericKeywordsMaxChars.MaxLength = 1000;
            this.txtMaxCharsForGenericKeywords.Text = this.txtGenericKeywordsMaxChars.MaxLength.ToString();
            this.txtGenericKeywordsCharsUsed.Text = "0";
            this.txtGenericKeywordsCharsRemaining.Text = this.txtGenericKeywordsMaxChars.MaxLength.ToString();

            // The description has the largest cap, 2000 characters.
            this.txtDescriptionMaxChars.MaxLength = 2000;
            this.txtMaxCharsForDescription.Text = this.txtDescriptionMaxChars.MaxLength.ToString();
            this.txtDescriptionCharsUsed.Text = "0";
            this.txtDescriptionCharsRemaining.Text = this.txtDescriptionMaxChars.MaxLength.ToString();
        }

        /// <summary>
        /// Recomputes the SKU counts on every text change: used is the current length and remaining
        /// is the cap minus that length. For example, with a cap of 40 and 12 characters typed,
        /// used shows 12 and remaining shows 28; the real cap comes from the view model constant.
        /// </summary>
        private void SKUTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The handler relies on the sender being a TextBox; the text length comes from the
            // sender, while the cap is read from the named SKU field.
            var elem = sender as TextBox;
            this.txtSKUCharsUsed.Text = elem.Text.Length.ToString();
            // MaxLength only stops typed or pasted input, so text set by code or a binding can
            // exceed it, and remaining then shows a negative number.
            this.txtSKUCharsRemaining.Text = (this.txtSKUMaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Same calculation as the SKU handler, using the title cap: 37 characters gives used 37
        /// and remaining 200 - 37 = 163.
        /// </summary>
        private void TitleTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtTitleCharsUsed.Text = elem.Text.Length.ToString();
            this.txtTitleCharsRemaining.Text = (this.txtTitleMaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Bullet handlers reuse the pattern with a 100-character cap, so 100 characters gives
        /// remaining 0, the lowest value typing alone can reach.
        /// </summary>
        private void Bullet1TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtBullet1CharsUsed.Text = elem.Text.Length.ToString();
            this.txtBullet1CharsRemaining.Text = (this.txtBullet1MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Each bullet handler writes only to its own displays; wiring a field to the wrong handler
        /// would update another field's counters.
        /// </summary>
        private void Bullet2TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtBullet2CharsUsed.Text = elem.Text.Length.ToString();
            this.txtBullet2CharsRemaining.Text = (this.txtBullet2MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Bullet 3 counts against its own named field's MaxLength, even if another box raised the
        /// event.
        /// </summary>
        private void Bullet3TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtBullet3CharsUsed.Text = elem.Text.Length.ToString();
            this.txtBullet3CharsRemaining.Text = (this.txtBullet3MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Bullet 4 follows the same used and remaining calculation.
        /// </summary>
        private void Bullet4TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtBullet4CharsUsed.Text = elem.Text.Length.ToString();
            this.txtBullet4CharsRemaining.Text = (this.txtBullet4MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Bullet 5 works the same; an empty field gives used 0 and remaining 100, matching the
        /// constructor's starting values.
        /// </summary>
        private void Bullet5TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtBullet5CharsUsed.Text = elem.Text.Length.ToString();
            this.txtBullet5CharsRemaining.Text = (this.txtBullet5MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Platinum handlers mirror the bullet handlers, each tied to its own cap field and
        /// displays.
        /// </summary>
        private void Platinum1TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtPlatinum1CharsUsed.Text = elem.Text.Length.ToString();
            this.txtPlatinum1CharsRemaining.Text = (this.txtPlatinum1MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Platinum 2 uses the same subtraction from its own cap.
        /// </summary>
        private void Platinum2TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtPlatinum2CharsUsed.Text = elem.Text.Length.ToString();
            this.txtPlatinum2CharsRemaining.Text = (this.txtPlatinum2MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Platinum 3 follows the same calculation.
        /// </summary>
        private void Platinum3TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtPlatinum3CharsUsed.Text = elem.Text.Length.ToString();
            this.txtPlatinum3CharsRemaining.Text = (this.txtPlatinum3MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Platinum 4 follows the same calculation.
        /// </summary>
        private void Platinum4TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtPlatinum4CharsUsed.Text = elem.Text.Length.ToString();
            this.txtPlatinum4CharsRemaining.Text = (this.txtPlatinum4MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Platinum 5 is the last of the platinum handlers and keeps the same calculation.
        /// </summary>
        private void Platinum5TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtPlatinum5CharsUsed.Text = elem.Text.Length.ToString();
            this.txtPlatinum5CharsRemaining.Text = (this.txtPlatinum5MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Keyword handlers follow the same pattern: 25 characters in a keyword field shows used 25
        /// and remaining 75.
        /// </summary>
        private void Keyword1TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtKeyword1CharsUsed.Text = elem.Text.Length.ToString();
            this.txtKeyword1CharsRemaining.Text = (this.txtKeyword1MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Keyword 2 uses its own cap field for the subtraction.
        /// </summary>
        private void Keyword2TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtKeyword2CharsUsed.Text = elem.Text.Length.ToString();
            this.txtKeyword2CharsRemaining.Text = (this.txtKeyword2MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Keyword 3 follows the same calculation.
        /// </summary>
        private void Keyword3TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtKeyword3CharsUsed.Text = elem.Text.Length.ToString();
            this.txtKeyword3CharsRemaining.Text = (this.txtKeyword3MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Keyword 4 follows the same calculation.
        /// </summary>
        private void Keyword4TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtKeyword4CharsUsed.Text = elem.Text.Length.ToString();
            this.txtKeyword4CharsRemaining.Text = (this.txtKeyword4MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Keyword 5 is the last individual keyword handler.
        /// </summary>
        private void Keyword5TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtKeyword5CharsUsed.Text = elem.Text.Length.ToString();
            this.txtKeyword5CharsRemaining.Text = (this.txtKeyword5MaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// With the 1000-character cap, 640 characters of generic keywords shows used 640 and
        /// remaining 360.
        /// </summary>
        private void GenericKeywordsTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtGenericKeywordsCharsUsed.Text = elem.Text.Length.ToString();
            this.txtGenericKeywordsCharsRemaining.Text = (this.txtGenericKeywordsMaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// With the 2000-character cap, a 1500-character description shows used 1500 and remaining
        /// 500.
        /// </summary>
        private void DescriptionTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var elem = sender as TextBox;
            this.txtDescriptionCharsUsed.Text = elem.Text.Length.ToString();
            this.txtDescriptionCharsRemaining.Text = (this.txtDescriptionMaxChars.MaxLength - elem.Text.Length).ToString();
        }

        /// <summary>
        /// Cleanup runs only when the view helper returns true for this view; otherwise the names,
        /// bindings and data context stay in place, so the view can be shown again as it was.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The guard also matters because unregistering a name that is no longer registered
            // throws, so this block must not run twice for the same view.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Each name is passed through nameof, so renaming an element keeps the string in
                // step with the field; the scroll viewer and manufacturer field are included even
                // though the constructor does not set them up.
                this.UnregisterName(nameof(this.svAmzn));
                // The list covers every group's max, used, remaining and cap elements; adding a
                // named element to the markup without adding it here leaves that name registered.
                this.UnregisterName(nameof(this.txtMaxCharsForSKU));
                this.UnregisterName(nameof(this.txtSKUCharsUsed));
                this.UnregisterName(nameof(this.txtSKUCharsRemaining));
                this.UnregisterName(nameof(this.txtSKUMaxChars));
                this.UnregisterName(nameof(this.tb_Mfg));
                this.UnregisterName(nameof(this.txtMaxCharsForTitle));
                this.UnregisterName(nameof(this.txtTitleCharsUsed));
                this.UnregisterName(nameof(this.txtTitleCharsRemaining));
                this.UnregisterName(nameof(this.txtTitleMaxChars));
                this.UnregisterName(nameof(this.txtBullet1MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForBullet1));
                this.UnregisterName(nameof(this.txtBullet1CharsUsed));
                this.UnregisterName(nameof(this.txtBullet1CharsRemaining));
                this.UnregisterName(nameof(this.txtBullet2MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForBullet2));
                this.UnregisterName(nameof(this.txtBullet2CharsUsed));
                this.UnregisterName(nameof(this.txtBullet2CharsRemaining));
                this.UnregisterName(nameof(this.txtBullet3MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForBullet3));
                this.UnregisterName(nameof(this.txtBullet3CharsUsed));
                this.UnregisterName(nameof(this.txtBullet3CharsRemaining));
                this.UnregisterName(nameof(this.txtBullet4MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForBullet4));
                this.UnregisterName(nameof(this.txtBullet4CharsUsed));
                this.UnregisterName(nameof(this.txtBullet4CharsRemaining));
                this.UnregisterName(nameof(this.txtBullet5MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForBullet5));
                this.UnregisterName(nameof(this.txtBullet5CharsUsed));
                this.UnregisterName(nameof(this.txtBullet5CharsRemaining));
                this.UnregisterName(nameof(this.txtPlatinum1MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForPlatinum1));
                this.UnregisterName(nameof(this.txtPlatinum1CharsUsed));
                this.UnregisterName(nameof(this.txtPlatinum1CharsRemaining));
                this.UnregisterName(nameof(this.txtPlatinum2MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForPlatinum2));
                this.UnregisterName(nameof(this.txtPlatinum2CharsUsed));
                this.UnregisterName(nameof(this.txtPlatinum2CharsRemaining));
                this.UnregisterName(nameof(this.txtPlatinum3MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForPlatinum3));
                this.UnregisterName(nameof(this.txtPlatinum3CharsUsed));
                this.UnregisterName(nameof(this.txtPlatinum3CharsRemaining));
                this.UnregisterName(nameof(this.txtPlatinum4MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForPlatinum4));
                this.UnregisterName(nameof(this.txtPlatinum4CharsUsed));
                this.UnregisterName(nameof(this.txtPlatinum4CharsRemaining));
                this.UnregisterName(nameof(this.txtPlatinum5MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForPlatinum5));
                this.UnregisterName(nameof(this.txtPlatinum5CharsUsed));
                this.UnregisterName(nameof(this.txtPlatinum5CharsRemaining));
                this.UnregisterName(nameof(this.txtKeyword1MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForKeyword1));
                this.UnregisterName(nameof(this.txtKeyword1CharsUsed));
                this.UnregisterName(nameof(this.txtKeyword1CharsRemaining));
                this.UnregisterName(nameof(this.txtKeyword2MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForKeyword2));
                this.UnregisterName(nameof(this.txtKeyword2CharsUsed));
                this.UnregisterName(nameof(this.txtKeyword2CharsRemaining));
                this.UnregisterName(nameof(this.txtKeyword3MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForKeyword3));
                this.UnregisterName(nameof(this.txtKeyword3CharsUsed));
                this.UnregisterName(nameof(this.txtKeyword3CharsRemaining));
                this.UnregisterName(nameof(this.txtKeyword4MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForKeyword4));
                this.UnregisterName(nameof(this.txtKeyword4CharsUsed));
                this.UnregisterName(nameof(this.txtKeyword4CharsRemaining));
                this.UnregisterName(nameof(this.txtKeyword5MaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForKeyword5));
                this.UnregisterName(nameof(this.txtKeyword5CharsUsed));
                this.UnregisterName(nameof(this.txtKeyword5CharsRemaining));
                // The generic keywords and description groups unregister their cap field last,
                // unlike the bullet, platinum and keyword groups, where the cap field comes first;
                // order within this list has no effect.
                this.UnregisterName(nameof(this.txtMaxCharsForGenericKeywords));
                this.UnregisterName(nameof(this.txtGenericKeywordsCharsUsed));
                this.UnregisterName(nameof(this.txtGenericKeywordsCharsRemaining));
                this.UnregisterName(nameof(this.txtGenericKeywordsMaxChars));
                this.UnregisterName(nameof(this.txtMaxCharsForDescription));
                this.UnregisterName(nameof(this.txtDescriptionCharsUsed));
                this.UnregisterName(nameof(this.txtDescriptionCharsRemaining));
                this.UnregisterName(nameof(this.txtDescriptionMaxChars));
                // Clearing the data context detaches the bindings from the view model, so the view
                // no longer holds it as a binding source.
                this.DataContext = null;
                // Marks the unload event handled once cleanup has run.
                e.Handled = true;
            }
        }
    }
}
