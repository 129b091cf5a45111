using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmSearchcityclassifiedsComSetting
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            LblLogin = Put(TabOptions, new UILabel(), 10, 10, 460);
            LblUsername = Put(TabOptions, new UILabel(), 20, 40, 110);
            Username = Put(TabOptions, new UITextBox(), 140, 40, 200);
            LblPassword = Put(TabOptions, new UILabel(), 20, 70, 110);
            Password = Put(TabOptions, new UITextBox { PasswordChar = '*' }, 140, 70, 200);

            LblOptions = Put(TabOptions, new UILabel(), 10, 105, 460);
            IsSaveOnlyHasPhone = Put(TabOptions, new UICheckBox(), 20, 130, 400);
            LblPhoneFormat = Put(TabOptions, new UILabel { Text = "Phone format" }, 20, 160, 110);
            PhoneFormat = Put(TabOptions, new UIComboBox(), 140, 160, 200);
            PhoneFormat.Items.AddRange(new object[] { "{+7} XXX XXX-XX-XX", "{+1} (XXX) XXX-XXXX", "{+44} XXXX XXXXXX" });
            LblFilterPhoneInitial = Put(TabOptions, new UILabel { Text = "Phone initials" }, 20, 190, 110);
            FilterPhoneInitial = Put(TabOptions, new UITextBox { Multiline = true, AcceptsReturn = true }, 140, 190, 100, 60);
            FilterPhoneInitialInfo = Put(TabOptions, new UILabel(), 250, 190, 220, 60);

            LblInterval = Put(TabOptions, new UILabel(), 10, 260, 460);
            LblIntervalList = Put(TabOptions, new UILabel(), 20, 290, 110);
            IntervalListMin = Put(TabOptions, new UITextBox(), 140, 290, 50);
            uiLabel11 = Put(TabOptions, new UILabel { Text = "-" }, 195, 290, 15);
            IntervalListMax = Put(TabOptions, new UITextBox(), 215, 290, 50);
            LblSecond1 = Put(TabOptions, new UILabel(), 270, 290, 80);
            LblIntervalNextPage = Put(TabOptions, new UILabel(), 20, 320, 110);
            IntervalNextPageMin = Put(TabOptions, new UITextBox(), 140, 320, 50);
            uiLabel7 = Put(TabOptions, new UILabel { Text = "-" }, 195, 320, 15);
            IntervalNextPageMax = Put(TabOptions, new UITextBox(), 215, 320, 50);
            LblSecond2 = Put(TabOptions, new UILabel(), 270, 320, 80);
            LblIntervalDetail = Put(TabOptions, new UILabel(), 20, 350, 110);
            IntervalDetailMin = Put(TabOptions, new UITextBox(), 140, 350, 50);
            uiLabel1 = Put(TabOptions, new UILabel { Text = "-" }, 195, 350, 15);
            IntervalDetailMax = Put(TabOptions, new UITextBox(), 215, 350, 50);
            LblSecond3 = Put(TabOptions, new UILabel(), 270, 350, 80);
            BtnReset = Put(TabOptions, new UISymbolButton(), 20, 385, 150, 28);

            LblFilterUrls = Put(TabFilters, new UILabel(), 10, 10, 460);
            FilterUrls = Put(TabFilters, new UITextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical }, 10, 40, 460, 330);

            ClientSize = new System.Drawing.Size(500, 480);
            Controls.Add(Tab1);
            Tab1.BringToFront();

            Load += FrmSearchcityclassifiedsComSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }

        private static T Put<T>(Control parent, T control, int x, int y, int width, int height = 23) where T : Control
        {
            control.SetBounds(x, y, width, height);
            parent.Controls.Add(control);
            return control;
        }

        #endregion
    }
}
