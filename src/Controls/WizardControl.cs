/*
 * Shows an ordered list of step controls one at a time, each filling the area above a bottom panel
 * that holds the Back and Next buttons. Steps join through AddStep or InsertStep, which also
 * subscribe to their AllowBack and AllowNext changes. Every change of the current step goes
 * through the private _CurrentWizardUserControl setter. That setter swaps the child control,
 * mounts the step's own buttons, calls DoBeforeShow and recomputes the button captions and
 * visibility. Button clicks are sent to the Next and Back handlers. Those handlers ask the step
 * for permission and then either move to a neighbouring step or raise Finishing or Closing. The
 * Steps list is created only by AddStep and InsertStep, and Reset and RefreshCurrentStep read
 * Steps.Count directly, so they expect at least one of those calls to have been made first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Prise_de_commande_PRIVIVAN.Controls
{
  public class WizardControl : WizardUserControl
  {
    #region Designer Generated Code

    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Panel ControlPanel;
    private System.Windows.Forms.Button btnNext;
    private System.Windows.Forms.Button btnBack;

    //Clean up any resources being used.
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

    private void InitializeComponent()
    {
      this.ControlPanel = new System.Windows.Forms.Panel();
      this.btnNext = new System.Windows.Forms.Button();
      this.btnBack = new System.Windows.Forms.Button();
      this.ControlPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // ControlPanel
      // 
      this.ControlPanel.BackColor = System.Drawing.SystemColors.ControlDark;
      this.ControlPanel.Controls.Add(this.btnNext);
      this.ControlPanel.Controls.Add(this.btnBack);
      this.ControlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.ControlPanel.Location = new System.Drawing.Point(0, 254);
      this.ControlPanel.Name = "ControlPanel";
      this.ControlPanel.Size = new System.Drawing.Size(240, 41);
      // 
      // btnNext
      // 
      this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnNext.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.btnNext.Location = new System.Drawing.Point(149, 5);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(88, 30);
      this.btnNext.TabIndex = 1;
      this.btnNext.Text = "Next";
      // 
      // btnBack
      // 
      this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.btnBack.Location = new System.Drawing.Point(3, 5);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(88, 30);
      this.btnBack.TabIndex = 0;
      this.btnBack.Text = "Back";
      // 
      // WizardControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.ControlPanel);
      this.Name = "WizardControl";
      this.Size = new System.Drawing.Size(240, 295);
      this.ControlPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #region Control Exposed Properties

    public Button LeftMenuButton
    {
      get
      {
        return leftMenuButton;
      }
      private set
      {
        // Only the first assignment is kept, so the Click handler is never attached twice to the
        // same or to a second button.
        if (leftMenuButton == null)
        {
          leftMenuButton = value;
          leftMenuButton.Click += new System.EventHandler(LeftMenuItem_Click);
        }
      }
    }

    public Button RightMenuButton
    {
      get
      {
        return rightMenuButton;
      }
      private set
      {
        if (rightMenuButton == null)
        {
          rightMenuButton = value;
          rightMenuButton.Click += new System.EventHandler(RightMenuItem_Click);
        }
      }
    }

    public WizardUserControl CurrentWizardUserControl
    {
      get
      {
        return currentWizardUserControl;
      }
    }

    #endregion

    #region Setup Needed Private Properties

    private System.Windows.Forms.Button leftMenuButton;

    private System.Windows.Forms.Button rightMenuButton;

    #endregion

    private ArrayList Steps;
    private WizardUserControl currentWizardUserControl;

    public event StepChangingEventHandler StepChanging;

    private WizardUserControl _CurrentWizardUserControl
    {
      get
      {
        return currentWizardUserControl;
      }
      set
      {
        // A step that is assigned again while already current is not removed; it is then added
        // again and brought to the front.
        if (currentWizardUserControl != null && currentWizardUserControl != value)
          Controls.Remove(currentWizardUserControl);

        // Subscribers get the outgoing step, which is null on the first assignment, and the
        // incoming step, which is null when cleared, before the field changes.
        if (StepChanging != null)
          StepChanging(currentWizardUserControl, value);

        currentWizardUserControl = value;

        if (currentWizardUserControl == null)
          return;

        currentWizardUserControl.Dock = DockStyle.Fill;
        currentWizardUserControl.Height = 536;

        // The step's buttons are mounted before the step is added, so the bottom panel already has
        // its final height when the step fills the rest of the control.
        MountStepButtons(currentWizardUserControl);

        Controls.Add(currentWizardUserControl);
        currentWizardUserControl.BringToFront();

        // DoBeforeShow runs once the step is in the control tree. CheckButtons then sets the
        // captions for this step.
        currentWizardUserControl.DoBeforeShow();

        CheckButtons();
      }
    }

    public event ClosingEventHandler Closing;
    public event ClosingEventHandler Finishing;

    public void AddStep(WizardUserControl aStep)
    {
      if ((Steps == null))
        Steps = new ArrayList();

      aStep.AllowBackChanged += new StateChangedEventHandler(aStep_AllowBackChanged);
      aStep.AllowNextChanged += new StateChangedEventHandler(aStep_AllowNextChanged);

      Steps.Add(aStep);

      // The first step added becomes the current step. Later additions only refresh the buttons,
      // so appending after the current last step turns its Finish caption into Next.
      if (Steps.Count == 1)
        _CurrentWizardUserControl = aStep;

      CheckButtons();
    }

    /// <summary>
    /// The height goes back to 52 and the previous step's buttons (the first child Panel) are
    /// removed; a step with buttons then adds their height and its panel.
    /// </summary>
    private void MountStepButtons(WizardUserControl aStep)
    {
      // For example, a step whose UserButtons panel is 40 high gives a bottom panel 92 high; a
      // step with no buttons leaves it at 52.
      ControlPanel.Height = 52;
      for (int i = 0; i < ControlPanel.Controls.Count; i++)
      {
        // btnBack and btnNext are Buttons, not Panels, so the loop only finds a step panel mounted
        // earlier.
        if (ControlPanel.Controls[i] is Panel)
        {
          ControlPanel.Controls.Remove(ControlPanel.Controls[i]);
          break;
        }
      }
      if (aStep.UserButtons.Controls.Count > 0)
      {
        ControlPanel.Height = ControlPanel.Height + aStep.UserButtons.Height;
        Panel userPanel = (aStep.UserButtons);
        userPanel.Parent = ControlPanel;
        userPanel.Dock = DockStyle.Top;
        userPanel.Visible = true;
        ControlPanel.Controls.Add(userPanel);
      }
    }

    public void InsertStep(int aIndex, WizardUserControl aStep)
    {
      if ((Steps == null))
        Steps = new ArrayList();

      aStep.AllowBackChanged += new StateChangedEventHandler(aStep_AllowBackChanged);
      aStep.AllowNextChanged += new StateChangedEventHandler(aStep_AllowNextChanged);

      // An index past the end appends the step: with 3 steps, index 10 becomes 3.
      aIndex = Math.Min(aIndex, (Steps.Count));
      Steps.Insert(aIndex, aStep);

      if (Steps.Count == 1)
        _CurrentWizardUserControl = aStep;

      CheckButtons();
    }

    public void RemoveStep(WizardUserControl aStep)
    {
      if ((Steps == null))
        return;
      // Removal leaves the current step and the button state as they are; the caller handles
      // those.
      if ((Steps.Contains(aStep)))
        Steps.Remove(aStep);
    }

    public void RemoveStep(int aIndex)
    {
      if ((Steps == null))
        return;
      // An index past the last step is ignored.
      if (aIndex <= (Steps.Count - 1))
        Steps.RemoveAt(aIndex);
    }

    public WizardUserControl GetStep(int aIndex)
    {
      if ((Steps == null))
        return null;
      // An index past the end returns null, as does an empty or never-created list.
      if (aIndex <= (Steps.Count - 1))
        return (WizardUserControl)Steps[aIndex];

      return null;

    }

    public int StepsCount()
    {

      if ((Steps == null))
        return 0;
      return Steps.Count;

    }

    /// <summary>
    /// The current step goes with the others, so the buttons show that no step is left.
    /// </summary>
    public void ClearSteps()
    {
      if ((Steps == null))
        return;
      Steps.Clear();
      _CurrentWizardUserControl = null;
      CheckButtons();
    }

    private void aStep_AllowNextChanged(object sender, EventArgs e)
    {
      if (sender is WizardUserControl)
      {
        WizardUserControl step = (WizardUserControl)sender;
        // A step that both has AutoNext and now allows Next moves the wizard forward at once. It
        // passes true, so IsFinish alone does not end the wizard; only the last step does.
        if (step.AutoNext && step.AllowNext)
        {
          this.HandleWizardNextEvent(true);
        }
      }
      CheckButtons();
    }

    private void aStep_AllowBackChanged(object sender, EventArgs e)
    {
      CheckButtons();
    }

    private void CheckButtons()
    {
      // With no current step, the left button offers Close and the right button is hidden.
      if (CurrentWizardUserControl == null)
      {
        if (LeftMenuButton != null)
        {
          LeftMenuButton.Text = "Close";
          LeftMenuButton.Visible = true;
        }

        if (RightMenuButton != null)
        {
          RightMenuButton.Text = "Next";
          RightMenuButton.Visible = false;
        }

        return;
      }

      if (LeftMenuButton != null)
      {
        // The first step shows its close caption, because Back from there raises Closing. Every
        // other step shows its back caption.
        LeftMenuButton.Text = (Steps.Count > 0 && CurrentWizardUserControl == Steps[0]) ? CurrentWizardUserControl.CustomCloseCaption : CurrentWizardUserControl.CustomBackCaption;
        LeftMenuButton.Visible = CurrentWizardUserControl.AllowBack;
      }

      if (RightMenuButton != null)
      {
        // The last step, or one marked IsFinish, shows the finish caption. It stays visible even
        // when AllowNext is false, so Finishing can still be reached.
        RightMenuButton.Text = ((CurrentWizardUserControl == Steps[Steps.Count - 1]) || CurrentWizardUserControl.IsFinish)
          ? CurrentWizardUserControl.CustomFinishCaption : CurrentWizardUserControl.CustomNextCaption;
        RightMenuButton.Visible = CurrentWizardUserControl.AllowNext ||
                                  (CurrentWizardUserControl == Steps[Steps.Count - 1]) ||
                                  CurrentWizardUserControl.IsFinish;
      }
    }

    public WizardControl()
      : base()
    {
      //This call is required by the Windows Form Designer.
      InitializeComponent();

      // These are the first assignments, so the private setters accept them and hook the Click
      // handlers.
      this.LeftMenuButton = btnBack;
      this.RightMenuButton = btnNext;
    }
    public override void Reset()
    {
      // Every step is reset first; the wizard then returns to the first step, which runs its
      // DoBeforeShow again.
      foreach (WizardUserControl step in Steps)
        step.Reset();

      if (Steps.Count > 0)
        _CurrentWizardUserControl = (WizardUserControl)Steps[0];
    }

    public void RefreshCurrentStep()
    {
      // With no current step, the first step is mounted. Otherwise only DoBeforeShow runs again,
      // so the step can reload its data without being remounted.
      if (this.CurrentWizardUserControl == null && Steps.Count > 0)
        _CurrentWizardUserControl = (WizardUserControl)Steps[0];
      else if (this.CurrentWizardUserControl != null)
        this.CurrentWizardUserControl.DoBeforeShow();
    }

    private void RightMenuItem_Click(object sender, EventArgs e)
    {
      HandleWizardNextEvent(false);
    }

    private void LeftMenuItem_Click(object sender, EventArgs e)
    {
      HandleWizardBackEvent();
    }

    /// <summary>
    /// DoBeforeNext can veto. The last step, a current step no longer in the list, or a finish
    /// step clicked by hand, raises Finishing instead of moving forward.
    /// </summary>
    private void HandleWizardNextEvent(bool IsAutoNextTriggered)
    {
      // If the current step is not in the list, the loop ends at Steps.Count. That index meets the
      // "last step" test below and raises Finishing.
      int currentStepIndex = 0;
      //Find CurrentStepIndex
      for (; currentStepIndex < Steps.Count; currentStepIndex++)
      {
        if (Steps[currentStepIndex] == CurrentWizardUserControl)
          break;
      }

      // A false result from DoBeforeNext keeps the wizard on the current step and raises nothing.
      if (CurrentWizardUserControl.DoBeforeNext())
      {
        // Example with 3 steps: from index 1 the wizard moves to index 2; from index 2, Next
        // raises Finishing. A clicked IsFinish step at index 0 also finishes.
        if (currentStepIndex >= (Steps.Count - 1) || (CurrentWizardUserControl.IsFinish && !IsAutoNextTriggered))
        {
          if (Finishing != null)
            Finishing(this, new EventArgs());
        }
        else
        {
          _CurrentWizardUserControl = (WizardUserControl)Steps[currentStepIndex + 1];
        }
      }
    }

    private void HandleWizardBackEvent()
    {
      int currentStepIndex = 0;
      //Find CurrentStepIndex
      for (; currentStepIndex < Steps.Count; currentStepIndex++)
      {
        if (Steps[currentStepIndex] == CurrentWizardUserControl)
          break;
      }

      // From the first step, Back raises Closing without asking DoBeforeBack. From index 2,
      // DoBeforeBack must return true before step 1 is shown.
      if (currentStepIndex == 0)
      {
        if (Closing != null)
          Closing(this, new EventArgs());
      }
      else
      {
        if (CurrentWizardUserControl.DoBeforeBack())
          _CurrentWizardUserControl = (WizardUserControl)Steps[currentStepIndex - 1];
      }
    }
  }
}
