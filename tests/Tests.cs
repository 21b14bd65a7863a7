/*
 * Tests for registration and startup, each starting from a deleted registry key so that no licence
 * state carries over between runs. One checks that refused keys leave the form open and write
 * nothing; the other runs the entry point and closes forms on idle to record which one opened.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using TexanBuddy;
using Xunit;

public class Tests
{
    private const string Path = @"Software\Evvalin\TexanBuddy";

    public Tests()
    {
        Registry.LocalMachine.DeleteSubKeyTree(Path, false);
    }

    [Theory]
    [InlineData("", "")]
    [InlineData("7840792E7A", "a@b.c")]
    [InlineData("zz1", "a@b.c")]
    public void Form2RefusesAKeyThatDoesNotSpellTheEmail(string key, string email)
    {
        Form2 form = new Form2();
        form.Show();
        // Indexes follow the order Form2 adds controls: 2 is the key box, 4 the email box.
        form.Controls[2].Text = key;
        form.Controls[4].Text = email;
        ((Button)form.Controls[1]).PerformClick();
        Assert.True(form.Visible);
        Assert.Equal("The key is not valid.", form.Controls[0].Text);
        Assert.Null(Registry.LocalMachine.OpenSubKey(Path));
        form.Close();
    }

    [Theory]
    [InlineData(null)]
    [InlineData("7840792E7A")]
    public void StartShowsOnlyForm2UntilTheKeySpellsTheEmail(string key)
    {
        if (key != null)
        {
            RegistryKey lic = Registry.LocalMachine.CreateSubKey(Path);
            lic.SetValue("email", "a@b.c");
            lic.SetValue("key", key);
        }
        string shown = "";
        EventHandler close = (s, e) =>
        {
            shown += Application.OpenForms[0].GetType().Name;
            Application.OpenForms[0].Close();
        };
        Application.Idle += close;
        typeof(Form2).Assembly.EntryPoint.Invoke(null, null);
        Application.Idle -= close;
        Assert.Equal("Form2", shown);
        Assert.Equal("1000", Registry.LocalMachine.OpenSubKey(Path).GetValue("key"));
    }
}
