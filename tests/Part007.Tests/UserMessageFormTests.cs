/*
 * Tests UserMessageForm. Each test shows the dialog modally with a chosen button set and presses
 * buttons from inside the dialog's own message loop. The first test checks which DialogResult each
 * button gives for each set. The second checks that the buy-now button does not close the dialog
 * while the licence wizard is missing.
 */
using System;
using System.Windows.Forms;
using Xunit;

public class UserMessageFormTests
{
    // Shows the dialog modally and presses the chosen buttons once it is up.
    static DialogResult Show(MessageBoxButtons set, Action<UserMessageForm> press)
    {
        using (var form = new UserMessageForm { buttons = set })
        {
            // BeginInvoke queues the presses, so they run inside ShowDialog's loop after Shown has
            // returned, not before the dialog is up.
            form.Shown += (s, e) => form.BeginInvoke(new Action(() => press(form)));
            return form.ShowDialog();
        }
    }

    static DialogResult Press(MessageBoxButtons set, Func<UserMessageForm, Button> button)
    {
        return Show(set, f => button(f).PerformClick());
    }

    [Fact]
    public void EachButtonSetGivesItsResults()
    {
        Assert.Equal(DialogResult.Abort, Press(MessageBoxButtons.AbortRetryIgnore, f => f.buttonLeft));
        Assert.Equal(DialogResult.Retry, Press(MessageBoxButtons.AbortRetryIgnore, f => f.buttonMiddle));
        Assert.Equal(DialogResult.Ignore, Press(MessageBoxButtons.AbortRetryIgnore, f => f.buttonRight));
        Assert.Equal(DialogResult.Retry, Press(MessageBoxButtons.RetryCancel, f => f.buttonMiddle));
        Assert.Equal(DialogResult.Cancel, Press(MessageBoxButtons.RetryCancel, f => f.buttonRight));
        Assert.Equal(DialogResult.OK, Press(MessageBoxButtons.OKCancel, f => f.buttonMiddle));
        Assert.Equal(DialogResult.Cancel, Press(MessageBoxButtons.OKCancel, f => f.buttonRight));
        Assert.Equal(DialogResult.OK, Press(MessageBoxButtons.OK, f => f.buttonRight));
        // A button the set does not use just closes the dialog.
        Assert.Equal(DialogResult.Cancel, Press(MessageBoxButtons.OK, f => f.buttonLeft));
    }

    [Fact]
    public void LicenceWizardButtonLeavesTheDialogOpenWhenTheWizardIsMissing()
    {
        bool openAfterWizard = false;
        var result = Show(MessageBoxButtons.OKCancel, f =>
        {
            f.buttonBuyNow.PerformClick();
            // Checked before the middle button is pressed. The dialog is still visible and its
            // DialogResult is still None, so the buy-now button did not close it.
            openAfterWizard = f.Visible && f.DialogResult == DialogResult.None;
            f.buttonMiddle.PerformClick();
        });
        Assert.True(openAfterWizard);
        // The later press of the middle button under OKCancel is what closes the dialog, with OK.
        Assert.Equal(DialogResult.OK, result);
    }
}
