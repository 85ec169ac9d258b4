/*
 * Shows a fixed-size, centered license message dialog with a picture, an info text, a day-count
 * progress bar and three generic buttons. A caller fills the public controls and sets `buttons`;
 * each click handler maps the clicked position to a DialogResult according to `buttons` and then
 * closes the form. A separate button launches an external license wizard.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

public class UserMessageForm : Form
{
    System.ComponentModel.IContainer components;
    public Label labelInfoText;
    public Button buttonRight;
    public Button buttonMiddle;
    public Button buttonBuyNow;
    public PictureBox pictureBox1;
    public Label labelBuyNow;
    public Button buttonLeft;
    /// <summary>
    /// All three click handlers read this at click time, so it must match the captions the caller
    /// put on the buttons.
    /// </summary>
    public MessageBoxButtons buttons;
    public string BuyUrl;
    public ProgressBar ProgressBar1;
    public Label LabelProgressBarLowerBound;
    public Label LabelProgressBarUpperBound;
    public Label LabelProgressBar;

    public UserMessageForm()
    {
        //
        // The InitializeComponent() call is required for Windows Forms designer support.
        //
        InitializeComponent();
    }

    void buttonLeft_Click(object sender, EventArgs e)
    {
        // Only AbortRetryIgnore gives the left button a result; with any other value Close runs
        // without setting DialogResult.
        if (buttons == MessageBoxButtons.AbortRetryIgnore)
        {
            DialogResult = DialogResult.Abort;
        }

        Close();
    }

    void buttonMiddle_Click(object sender, EventArgs e)
    {
        // For example, OKCancel maps the middle button to OK, while OK alone sets nothing here.
        switch (buttons)
        {
            case MessageBoxButtons.AbortRetryIgnore:

                DialogResult = DialogResult.Retry;
                break;

            case MessageBoxButtons.RetryCancel:

                DialogResult = DialogResult.Retry;
                break;

            case MessageBoxButtons.OKCancel:

                DialogResult = DialogResult.OK;
                break;
        }

        Close();
    }

    void buttonRight_Click(object sender, EventArgs e)
    {
        // The right button gets the last choice of each listed layout, e.g. Cancel for OKCancel
        // and RetryCancel.
        switch (buttons)
        {
            case MessageBoxButtons.AbortRetryIgnore:

                DialogResult = DialogResult.Ignore;
                break;

            case MessageBoxButtons.RetryCancel:

                DialogResult = DialogResult.Cancel;
                break;

            case MessageBoxButtons.OK:

                DialogResult = DialogResult.OK;
                break;

            case MessageBoxButtons.OKCancel:

                DialogResult = DialogResult.Cancel;
                break;
        }

        Close();
    }

    private void buttonBuyNow_Click(object sender, EventArgs e)
    {
        try
        {
            // The wizard path is built under the 32-bit common program files folder; any failure
            // to start it, such as a missing file, is swallowed and the dialog stays open.
            Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86),
                                  "Syverio Digital",
                                  "LicenseWizard.exe"));
        }
        catch
        { }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The three buttons share row y=208 from left to right in tab order 1 to 3; the progress bar
    /// bound labels default to 0 and 1000.
    /// </summary>
    void InitializeComponent()
    {
        this.buttonRight = new System.Windows.Forms.Button();
        this.buttonMiddle = new System.Windows.Forms.Button();
        this.buttonBuyNow = new System.Windows.Forms.Button();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.labelInfoText = new System.Windows.Forms.Label();
        this.labelBuyNow = new System.Windows.Forms.Label();
        this.buttonLeft = new System.Windows.Forms.Button();
        this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
        this.LabelProgressBarLowerBound = new System.Windows.Forms.Label();
        this.LabelProgressBarUpperBound = new System.Windows.Forms.Label();
        this.LabelProgressBar = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        //
        // buttonRight
        //
        this.buttonRight.Location = new System.Drawing.Point(370, 208);
        this.buttonRight.Name = "buttonRight";
        this.buttonRight.Size = new System.Drawing.Size(90, 23);
        this.buttonRight.TabIndex = 3;
        this.buttonRight.Text = "button3";
        this.buttonRight.UseVisualStyleBackColor = true;
        this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
        //
        // buttonMiddle
        //
        this.buttonMiddle.Location = new System.Drawing.Point(274, 208);
        this.buttonMiddle.Name = "buttonMiddle";
        this.buttonMiddle.Size = new System.Drawing.Size(90, 23);
        this.buttonMiddle.TabIndex = 2;
        this.buttonMiddle.Text = "button2";
        this.buttonMiddle.UseVisualStyleBackColor = true;
        this.buttonMiddle.Click += new System.EventHandler(this.buttonMiddle_Click);
        //
        // buttonBuyNow
        //
        this.buttonBuyNow.Location = new System.Drawing.Point(337, 368);
        this.buttonBuyNow.Name = "buttonBuyNow";
        this.buttonBuyNow.Size = new System.Drawing.Size(123, 23);
        this.buttonBuyNow.TabIndex = 4;
        this.buttonBuyNow.Text = "&Start License Wizard";
        this.buttonBuyNow.UseVisualStyleBackColor = true;
        this.buttonBuyNow.Click += new System.EventHandler(this.buttonBuyNow_Click);
        //
        // pictureBox1
        //
        this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.pictureBox1.Location = new System.Drawing.Point(12, 9);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(160, 385);
        this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureBox1.TabIndex = 6;
        this.pictureBox1.TabStop = false;
        //
        // labelInfoText
        //
        this.labelInfoText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelInfoText.Location = new System.Drawing.Point(178, 9);
        this.labelInfoText.Name = "labelInfoText";
        this.labelInfoText.Size = new System.Drawing.Size(282, 196);
        this.labelInfoText.TabIndex = 5;
        this.labelInfoText.Text = "No License Found";
        //
        // labelBuyNow
        //
        this.labelBuyNow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelBuyNow.Location = new System.Drawing.Point(178, 254);
        this.labelBuyNow.Name = "labelBuyNow";
        this.labelBuyNow.Size = new System.Drawing.Size(282, 111);
        this.labelBuyNow.TabIndex = 6;
        this.labelBuyNow.Text = "Buy Now!";
        //
        // buttonLeft
        //
        this.buttonLeft.Location = new System.Drawing.Point(178, 208);
        this.buttonLeft.Name = "buttonLeft";
        this.buttonLeft.Size = new System.Drawing.Size(90, 23);
        this.buttonLeft.TabIndex = 1;
        this.buttonLeft.Text = "button1";
        this.buttonLeft.UseVisualStyleBackColor = true;
        this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
        //
        // ProgressBar1
        //
        this.ProgressBar1.Location = new System.Drawing.Point(178, 163);
        this.ProgressBar1.Name = "ProgressBar1";
        this.ProgressBar1.Size = new System.Drawing.Size(282, 23);
        this.ProgressBar1.Step = 1;
        this.ProgressBar1.TabIndex = 7;
        //
        // LabelProgressBarLowerBound
        //
        this.LabelProgressBarLowerBound.AutoSize = true;
        this.LabelProgressBarLowerBound.Location = new System.Drawing.Point(179, 187);
        this.LabelProgressBarLowerBound.Name = "LabelProgressBarLowerBound";
        this.LabelProgressBarLowerBound.Size = new System.Drawing.Size(13, 13);
        this.LabelProgressBarLowerBound.TabIndex = 8;
        this.LabelProgressBarLowerBound.Text = "0";
        //
        // LabelProgressBarUpperBound
        //
        this.LabelProgressBarUpperBound.AutoSize = true;
        this.LabelProgressBarUpperBound.Location = new System.Drawing.Point(426, 187);
        this.LabelProgressBarUpperBound.Name = "LabelProgressBarUpperBound";
        this.LabelProgressBarUpperBound.Size = new System.Drawing.Size(31, 13);
        this.LabelProgressBarUpperBound.TabIndex = 9;
        this.LabelProgressBarUpperBound.Text = "1000";
        this.LabelProgressBarUpperBound.TextAlign = System.Drawing.ContentAlignment.TopRight;
        //
        // LabelProgressBar
        //
        this.LabelProgressBar.AutoSize = true;
        this.LabelProgressBar.Location = new System.Drawing.Point(187, 145);
        this.LabelProgressBar.Name = "LabelProgressBar";
        this.LabelProgressBar.Size = new System.Drawing.Size(37, 13);
        this.LabelProgressBar.TabIndex = 10;
        this.LabelProgressBar.Text = "Day(s)";
        //
        // UserMessageForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoSize = true;
        this.ClientSize = new System.Drawing.Size(472, 403);
        this.Controls.Add(this.LabelProgressBar);
        this.Controls.Add(this.LabelProgressBarUpperBound);
        this.Controls.Add(this.LabelProgressBarLowerBound);
        this.Controls.Add(this.ProgressBar1);
        this.Controls.Add(this.buttonLeft);
        this.Controls.Add(this.labelBuyNow);
        this.Controls.Add(this.labelInfoText);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.buttonBuyNow);
        this.Controls.Add(this.buttonMiddle);
        this.Controls.Add(this.buttonRight);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MaximumSize = new System.Drawing.Size(510, 450);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(478, 427);
        this.Name = "UserMessageForm";
        this.ShowIcon = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "UserMessageForm";
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
