// Stand-in for the SunnyUI library, which no registry here serves: only what the settings form uses,
// each control the plain Windows Forms control it stands for.
using System;
using System.Windows.Forms;

namespace Sunny.UI;

/// <summary>A dialog form with OK and Cancel buttons along its bottom.</summary>
public class UIEditForm : Form
{
    protected Button btnOK = new OkButton { Text = "OK", Dock = DockStyle.Right };

    /// <summary>
    /// The result that OK closes the dialog with. Mono closes a modal form as soon as Form.DialogResult is
    /// set, before OK's Click handlers run; OK sets this one first and closes after its handlers, as .NET
    /// does, unless one of them set it back to None.
    /// </summary>
    public new DialogResult DialogResult { get; set; }

    private class OkButton : Button
    {
        protected override void OnClick(EventArgs e)
        {
            var form = (UIEditForm)FindForm();
            form.DialogResult = DialogResult.OK;
            base.OnClick(e);
            ((Form)form).DialogResult = form.DialogResult;
        }
    }

    public UIEditForm()
    {
        var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
        var bar = new Panel { Dock = DockStyle.Bottom, Height = 30 };
        bar.Controls.AddRange(new Control[] { btnOK, btnCancel });
        Controls.Add(bar);
        AcceptButton = btnOK;
        CancelButton = btnCancel;
    }
}

public class UITabControl : TabControl { }
public class UITextBox : TextBox { }
public class UILabel : Label { }
public class UISymbolButton : Button { }
public class UICheckBox : CheckBox { }
public class UIComboBox : ComboBox { }

/// <summary>Holds the one shared instance of a configuration class.</summary>
public static class BaseConfig<TConfig> where TConfig : new()
{
    public static TConfig Current { get; } = new TConfig();
}
