/*
 * A settings dialog that loads an AppSession's Config into its controls, previews phone prefixes,
 * and writes the values back. On Load, SetCfg fills every control, and only then is SdhInit set,
 * so preview refreshes start after loading. PhoneFormat, IsSaveOnlyHasPhone and FilterPhoneInitial
 * write to Session.Config as soon as they change. The other fields are written only by
 * btnOK_Click, which parses the six interval boxes as integers and keeps the dialog open on any
 * failure. BtnReset fills the controls from a new AppSettings, and the change handlers also push
 * those defaults into Config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmSearchcityclassifiedsComSetting : UIEditForm
    {
        /// <summary>
        /// Makes the tab pages match the form's background and registers the form in
        /// App.TranslateForms, then translates it so captions are set before it is shown.
        /// </summary>
        public FrmSearchcityclassifiedsComSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;

            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private AppSession Session;

        //*** For PhoneFormat and FilterPhoneInitial TextChanged events
        private bool SdhInit = false;

        #region PhoneFormat

        /// <summary>
        /// This writes Config at once. The preview is skipped while SdhInit is false, because
        /// SetCfg changes the selection before Load has finished.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Config.PhoneFormat = PhoneFormat.Text;

            if (SdhInit) SetFilterPhoneInitial();
        }

        #endregion PhoneFormat

        #region FrmSearchcityclassifiedsComSetting

        /// <summary>
        /// SetCfg runs before SdhInit is set, so events it raises don't build the preview. The
        /// explicit call then builds it once from the loaded values.
        /// </summary>
        private void FrmSearchcityclassifiedsComSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Config);

            SdhInit = true;
            SetFilterPhoneInitial();
        }

        /// <summary>
        /// Only the controls are reset here. Fields without a live handler reach Config only if OK
        /// is pressed.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Config.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        /// <summary>
        /// ret records the stage reached (1 format and prefixes, 2 interval defaults, 3 parsing and
        /// saving), so the debug message shows where an exception came from.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var ret = 0;
            try
            {
                ret = 1;
                Session.Config.PhoneFormat = PhoneFormat.Text;
                Session.Config.FilterPhoneInitial = FilterPhoneInitial.Text;

                #region Interval MIN (2) - MAX (0)

                ret = 2;
                // A box whose text equals the fixed string compared here is replaced with "0". Any
                // other non-numeric text is left as it is and fails parsing below.
                if (IntervalListMin.Text == "倛倜倛倛倥倛")
                    IntervalListMin.Text = "0";
                if (IntervalListMax.Text == "輀輀輀輀輀輀")
                    IntervalListMax.Text = "0";

                if (IntervalNextPageMin.Text == "倛倜倛倛倥倛")
                    IntervalNextPageMin.Text = "0";
                if (IntervalNextPageMax.Text == "倛倜倛倛倥倛")
                    IntervalNextPageMax.Text = "0";

                if (IntervalDetailMin.Text == "倛倜倛倛倥倛")
                    IntervalDetailMin.Text = "0";
                if (IntervalDetailMax.Text == "倛倜倛倛倥倛")
                    IntervalDetailMax.Text = "0";

                #endregion Interval MIN (2) - MAX (0)

                #region FilterUrls

                // Only one trailing newline is removed: "a\nb\n" becomes "a\nb", and "a\nb\n\n"
                // becomes "a\nb\n".
                if (StringHelper.Right(FilterUrls.Text, 1) == "\n")
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);

                #endregion FilterUrls

                ret = 3;
                //*** Every interval is converted before any setting changes, so a bad one changes none
                foreach (var box in new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax })
                    Convert.ToInt32(box.Text);

                Session.Config.Username = Username.Text;
                // The password is stored only in encrypted form, and SetCfg decrypts it again when
                // it fills the box.
                Session.Config.Password = Password.Text.EncryptRSA("");
                Session.Config.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;

                // Convert.ToInt32 throws FormatException for empty or non-numeric text and
                // OverflowException outside the Int32 range. Either exception goes to the catch
                // block.
                Session.Config.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Config.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);

                Session.Config.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Config.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);

                Session.Config.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Config.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);

                Session.Config.FilterUrls = FilterUrls.Text;
                // LastUpdate is stamped only after every assignment above has succeeded.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug(string.Format("{0} - {1}", ret, ex.Message),
                            "Searchcityclassifieds.com => btnOK");
                //*** Not saved: the dialog stays open
                DialogResult = DialogResult.None;
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Assigning these controls raises their change handlers. After Load, those handlers copy
        /// the phone format, the checkbox and the prefixes into Session.Config.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // The box is cleared first, so an empty stored password leaves it blank instead of
            // keeping the previous text.
            Password.Text = "";

            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;

            // FindStringExact returns -1 when the stored format isn't in the list, and that leaves
            // the combo with no selection.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (!string.IsNullOrEmpty(cfg.Password))
                Password.Text = cfg.Password.DecryptRSA("");

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();

            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();

            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Reads the current TranslationTexts. The Options text serves as the window caption, the
        /// tab title and a label, and Seconds fills all three unit labels.
        /// </summary>
        public void TranslateForm()
        {
            var cur = Sunny.UI.BaseConfig<TranslationTexts>.Current;
            Text = cur.Options;
            TabOptions.Text = cur.Options;
            TabFilters.Text = cur.Filters;

            LblLogin.Text = cur.Login;
            LblUsername.Text = cur.Username;
            LblPassword.Text = cur.Password;
            LblOptions.Text = cur.Options;
            IsSaveOnlyHasPhone.Text = cur.IsSaveOnlyHasPhone;
            LblInterval.Text = cur.Interval;
            LblIntervalList.Text = cur.GetList;
            LblIntervalNextPage.Text = cur.NextPage;
            LblIntervalDetail.Text = cur.GetDetail;
            LblSecond1.Text = cur.Seconds;
            LblSecond2.Text = cur.Seconds;
            LblSecond3.Text = cur.Seconds;
            LblFilterUrls.Text = cur.FilterBlockedUrls;
            BtnReset.Text = cur.ResetDefault;
        }

        /// <summary>
        /// Removes the stripped character from the prefix text and stores the result in Config. It
        /// then builds one preview line per prefix line: the PhoneFormat text that
        /// StringHelper.GetBetween returns for the braces, then the prefix, then "XXXXYYYY". For
        /// example, prefixes "20\n30" give frm+"20XXXXYYYY" and frm+"30XXXXYYYY" on separate lines.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            var ret = "";
            try
            {
                #region Filter phone initial

                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("൘", "");
                Session.Config.FilterPhoneInitial = FilterPhoneInitial.Text;

                // If either the format or the prefixes are empty, ret stays "" and the label shows
                // only the PhoneInitial text after a space.
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    var frm = StringHelper.GetBetween(PhoneFormat.Text, "{", "}");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // StringSplitOptions.None keeps empty lines, so a trailing newline adds a
                        // line that is just frm+"XXXXYYYY".
                        var list = FilterPhoneInitial.Text.Split("\n", StringSplitOptions.None);
                        var texts = new List<string>();
                        foreach (var ini in list)
                            texts.Add(frm + ini + "XXXXYYYY");

                        ret = string.Join("\n", texts);
                    }
                }

                #endregion Filter phone initial
            }
            catch (Exception ex)
            {
                // Errors are only logged. The label below is still updated with whatever ret
                // holds.
                App.Debug("Set Phone Initial => " + ex.Message, "FrmSearchcityclassifiedsComSetting => SetFilterPhoneInitial");
            }

            FilterPhoneInitialInfo.Text = ret + " " + Sunny.UI.BaseConfig<TranslationTexts>.Current.PhoneInitial;
        }

        #endregion FrmSearchcityclassifiedsComSetting

        /// <summary>
        /// Follows the designer pattern: the components container is disposed only on an explicit
        /// dispose, and the base class is always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// components holds the designer-created non-visual components that Dispose releases. The
        /// fields after it are the dialog's controls.
        /// </summary>
        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;
    }
}
