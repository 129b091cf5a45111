/*
 * Tests the settings form and the session with xUnit. Each form test wraps an AppSettings in an
 * AppSession, opens the form without a modal loop, reaches its non-public controls by reflection,
 * drives them as a user would and then checks both the controls and session.Config. The last tests
 * cover AppSession.SetData and the JSON mapping of the current-user response.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests;

public class ObsalinTests
{
    #region Helpers

    /// <summary>
    /// Show, unlike ShowDialog, returns at once; it raises Load, whose handler fills the controls
    /// from the session's settings.
    /// </summary>
    private static FrmSearchcityclassifiedsComSetting Open(AppSession session)
    {
        var frm = new FrmSearchcityclassifiedsComSetting(session);
        frm.Show();
        return frm;
    }

    private static T Field<T>(Form frm, string name)
    {
        const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        // Looks in the form's own type first, then only in its immediate base type, by the
        // designer's field name.
        var field = frm.GetType().GetField(name, flags) ?? frm.GetType().BaseType.GetField(name, flags);
        return (T)field.GetValue(frm);
    }

    private static Control Box(Form frm, string name) => Field<Control>(frm, name);

    #endregion

    #region Settings form

    [Fact]
    public void Opens_on_the_session_settings()
    {
        var cfg = new AppSettings { Username = "ann", PhoneFormat = "{+1} (XXX) XXX-XXXX", FilterPhoneInitial = "9\n8", IsSaveOnlyHasPhone = true, IntervalDetailMax = 9, FilterUrls = "a.com" };
        using var frm = Open(new AppSession("c", "n", cfg));

        Assert.Equal("Options", frm.Text);
        Assert.Equal("Filters", Box(frm, "TabFilters").Text);
        Assert.Equal("ann", Box(frm, "Username").Text);
        // Index 1 because the saved format equals the second entry in the combo box's list.
        Assert.Equal(1, Field<ComboBox>(frm, "PhoneFormat").SelectedIndex);
        // Each line of initials gives the bracketed country code, the initial and XXXXYYYY, so "9"
        // and "8" with {+1} give two lines, then the suffix.
        Assert.Equal("+19XXXXYYYY\n+18XXXXYYYY phone initial", Box(frm, "FilterPhoneInitialInfo").Text);
        Assert.True(Field<CheckBox>(frm, "IsSaveOnlyHasPhone").Checked);
        Assert.Equal("9", Box(frm, "IntervalDetailMax").Text);
        Assert.Equal("a.com", Box(frm, "FilterUrls").Text);
    }

    [Fact]
    public void Phone_format_initials_and_checkbox_change_the_settings_at_once()
    {
        var session = new AppSession("c", "n", new AppSettings());
        using var frm = Open(session);
        var info = Box(frm, "FilterPhoneInitialInfo");

        // The change reaches session.Config at once, without OK.
        Box(frm, "FilterPhoneInitial").Text = "5";
        Assert.Equal("5", session.Config.FilterPhoneInitial);
        // With the default settings' phone format the label shows only the suffix.
        Assert.Equal(" phone initial", info.Text);

        Field<ComboBox>(frm, "PhoneFormat").SelectedIndex = 0;
        Assert.Equal("{+7} XXX XXX-XX-XX", session.Config.PhoneFormat);
        // With {+7} the initial 5 becomes +75XXXXYYYY.
        Assert.Equal("+75XXXXYYYY phone initial", info.Text);

        // A typed format without a country code gives initials with no prefix.
        Box(frm, "PhoneFormat").Text = "XXX-XX-XX";
        Box(frm, "FilterPhoneInitial").Text = "6";
        Assert.Equal("6XXXXYYYY phone initial", info.Text);

        // CheckedChanged also writes straight to the session.
        Field<CheckBox>(frm, "IsSaveOnlyHasPhone").Checked = true;
        Assert.True(session.Config.IsSaveOnlyHasPhone);
    }

    [Fact]
    public void Reset_default_fills_the_fields_and_ok_saves_them()
    {
        var session = new AppSession("c", "n", new AppSettings { Username = "ann", IntervalListMin = 8, FilterUrls = "a.com", IsSaveOnlyHasPhone = true });
        using var frm = Open(session);

        // Reset refills the controls with a new AppSettings' values; the saved values are checked
        // only after OK.
        Field<Button>(frm, "BtnReset").PerformClick();
        Assert.Equal("", Box(frm, "Username").Text);
        Assert.Equal("3", Box(frm, "IntervalListMin").Text);
        Assert.Equal("", Box(frm, "FilterUrls").Text);
        Assert.False(Field<CheckBox>(frm, "IsSaveOnlyHasPhone").Checked);
        Assert.Equal(new AppSettings().FilterPhoneInitial, Box(frm, "FilterPhoneInitial").Text);

        Field<Button>(frm, "btnOK").PerformClick();
        Assert.Equal(3, session.Config.IntervalListMin);
        Assert.Equal("", session.Config.FilterUrls);
    }

    [Fact]
    public void Ok_saves_the_fields_with_the_password_encrypted()
    {
        var session = new AppSession("c", "n", new AppSettings()) { LastUpdate = DateTime.MinValue };
        // The form is disposed before the asserts, so everything checked below lives in the
        // session.
        using (var frm = Open(session))
        {
            Box(frm, "Username").Text = "ann";
            Box(frm, "Password").Text = "secret";
            Box(frm, "IntervalListMax").Text = "12";
            Box(frm, "FilterUrls").Text = "a.com\n";
            Field<Button>(frm, "btnOK").PerformClick();
        }

        Assert.Equal("ann", session.Config.Username);
        // The password is kept encrypted; reopening the form below shows it decrypted again.
        Assert.NotEqual("secret", session.Config.Password);
        Assert.Equal(12, session.Config.IntervalListMax);
        // The trailing line break of the URL list is not kept.
        Assert.Equal("a.com", session.Config.FilterUrls);
        Assert.NotEqual(DateTime.MinValue, session.LastUpdate);

        using var again = Open(session);
        Assert.Equal("secret", Box(again, "Password").Text);
    }

    [Fact]
    public void Ok_with_an_interval_that_is_not_a_number_reports_stays_open_and_saves_nothing()
    {
        var session = new AppSession("c", "n", new AppSettings());
        // App.Debug writes to Console.Error, so it is captured here; finally restores it even when
        // an assert fails.
        var err = new StringWriter();
        var stderr = Console.Error;
        Console.SetError(err);
        try
        {
            using var frm = Open(session);
            Box(frm, "Username").Text = "ann";
            Box(frm, "IntervalListMin").Text = "8";
            Box(frm, "IntervalDetailMin").Text = "";
            Field<Button>(frm, "btnOK").PerformClick();
            // None means the OK handler cancelled the close, so the form stays open.
            Assert.Equal(DialogResult.None, frm.DialogResult);
        }
        finally
        {
            Console.SetError(stderr);
        }

        // App.Debug joins source and message with a colon; this source does not come from the
        // session's name "n".
        Assert.StartsWith("Searchcityclassifieds.com => btnOK: 3 - ", err.ToString());
        // The valid username and the 8 are not saved either, and both intervals keep their default
        // of 3.
        Assert.Equal("", session.Config.Username);
        Assert.Equal(3, session.Config.IntervalListMin);
        Assert.Equal(3, session.Config.IntervalDetailMin);
    }

    #endregion

    #region Session and site data

    [Fact]
    public void SetData_replaces_results_and_logs_and_refreshes_LastUpdate()
    {
        var session = new AppSession("c", "n", new AppSettings()) { LastUpdate = DateTime.MinValue };
        var results = new List<Lead> { new Lead() };
        var logs = new List<Log>();

        session.SetData(results, logs);

        // SetData keeps the given list objects rather than copies.
        Assert.Same(results, session.Results);
        Assert.Same(logs, session.Logs);
        Assert.NotEqual(DateTime.MinValue, session.LastUpdate);
    }

    [Fact]
    public void Current_user_response_keeps_the_user_fields()
    {
        // The "data" object maps onto CurrentUser.
        var user = JsonConvert.DeserializeObject<SearchcityclassifiedsUser>("{\"data\":{\"id\":42,\"name\":\"Ann\",\"has_phone\":true,\"phone\":\"+70000000000\"}}");

        Assert.Equal(42, user.CurrentUser.id);
        Assert.Equal("Ann", user.CurrentUser.name);
        Assert.True(user.CurrentUser.has_phone);
        Assert.Equal("+70000000000", user.CurrentUser.phone);
    }

    #endregion
}
