/*
 * Base form that every screen builds on: it paints a gradient bitmap, made once in the
 * constructor, and hands it to transparent child controls through IControlBackground. On load it
 * turns Links into a breadcrumb bar of link labels. A click on a link or toolbar button goes
 * through OnButtonClick, which subclasses may override to cancel, and then to
 * LaunchFormByReflection. That method opens the target form and closes this one, clearing
 * ShowPreviousFormOnClose first so that OnClosed does not also reopen PreviousForm. On PocketPC
 * the top status bar is hidden while the form is active and restored when it loses focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.ViewModel;
using System.ComponentModel;
using System.Reflection;
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Controls.Transparent;
using Prise_de_commande_PRIVIVAN.Exceptions;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN.View {
  public class FormBase : Form,IControlBackground {
    #region P/Invoke Sructures

    #region RecognizeGesture

    /// <summary>
    /// Sequential layout so the class marshals field by field into the native gesture structure;
    /// being a class, it is passed to the native call by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private class SHRGINFO {
      public uint cbSize;
      public IntPtr hwndClient = IntPtr.Zero;
      public int x;
      public int y;
      public uint dwFlags;
    }

    #endregion

    #endregion

    #region P/Invoke Constants

    #region RecognizeGesture

    private const uint GN_CONTEXTMENU = 1000;
    private const uint SHRG_RETURNCMD = 1;
    private const uint SHRG_NOTIFYPARENT = 2;
    private const uint SHRG_LONGDELAY = 8;
    private const uint SHRG_NOANIMATION = 16;

    #endregion

    /// <summary>
    /// Used in OnActivated to read the navigation panel's window style and test for a horizontal
    /// scroll bar.
    /// </summary>
    private const int GWL_STYLE = -16;
    private const long WS_HSCROLL = 0x100000L;

    #endregion

    #region Enregistrer le parent (mode contextuel)

    [DllImport("coredll.dll")]
    private static extern IntPtr GetCapture();
    [DllImport("coredll.dll")]
    private static extern IntPtr SetCapture(IntPtr hWnd);

    /// <summary>
    /// Gets a control's native handle by giving it mouse capture for a moment and reading back the
    /// capture window. The window that held capture before is then given it back.
    /// </summary>
    public IntPtr GetHWnd(Control ctrl) {
      IntPtr hWnd = GetCapture();
      ctrl.Capture = true;
      IntPtr ctrlHwnd = GetCapture();
      ctrl.Capture = false;
      SetCapture(hWnd);

      return ctrlHwnd;
    }

    #endregion

    #region P/Invokes

    #region RecognizeGesture

    [DllImport("aygshell.dll")]
    private static extern uint SHRecognizeGesture(SHRGINFO shrg);
    /// <summary>
    /// True only when the native call reports a context-menu gesture at (x, y) on the given window.
    /// </summary>
    protected static bool RecognizeGesture(IntPtr hWnd, int x, int y) {
      SHRGINFO shrg = new SHRGINFO();
      // The native side needs the marshalled size of the structure, not the managed size.
      shrg.cbSize = (uint)Marshal.SizeOf(shrg);
      shrg.hwndClient = hWnd;
      shrg.x = x;
      shrg.y = y;
      // The result comes back to the caller instead of being posted to the parent.
      shrg.dwFlags = SHRG_RETURNCMD;
      return SHRecognizeGesture(shrg) == GN_CONTEXTMENU;
    }

    #endregion
    [DllImport("coredll.dll", SetLastError = true)]
    protected static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

    #endregion

    #region Protected Fields

    /// <summary>
    /// Gradient bitmap made at the form's size in the constructor; Dispose releases it.
    /// </summary>
    protected Bitmap background;
    protected TransparentPanel NavigationPanel;
    protected TransparentPanel ContentPanel;
    /// <summary>
    /// Filled the first time the input panel is enabled and reused after that, so later changes to
    /// the visible desktop are not picked up.
    /// </summary>
    protected Size SavedSize;
    protected Size SizeWithPanel;
    protected Microsoft.WindowsCE.Forms.InputPanel InputPanel;

    #endregion

    #region Private Fields
    /// <summary>
    /// Makes sure the navigation bar is made taller at most once per form.
    /// </summary>
    private bool NavBarResized;
    #endregion

    #region IControlBackground Impémentation

    #region Properties

    public Image BackgroundImage {
      get { return background; }
    }

    #endregion

    #endregion

    public FormBase CurrentActiveForm {
      get;
      private set;
    }

    #region Constructor

    public FormBase() {
      InitializeComponent();

      MaximizeBox = false;
      NavBarResized = false;

      // Sized from Width and Height as they stand right after InitializeComponent; the gradient
      // covers ClientRectangle inside it.
      background = new Bitmap(Width, Height);
      using (Graphics g = Graphics.FromImage(background)) {
        GradientFill.Fill(g, ClientRectangle, Program.DesktopPreferences.ColorBack1, Program.DesktopPreferences.ColorBack2,
          GradientFill.FillDirection.TopToBottom);
      }

      #region Menu contextuel
      if (SystemSettings.Platform == WinCEPlatform.PocketPC) {
        ControlBox = false;
        Menu = new MainMenu();

        MenuItem miReturn = new MenuItem();
        miReturn.Click += delegate(object sender, EventArgs args) { this.Close(); };
        // The table selection and starter screens label this item Exit; every other form labels it
        // Return. In both cases a click closes the form.
        miReturn.Text = (GetType() == typeof(TableSelectView) || GetType() == typeof(StarterForm)) ? StringsRessources.Exit : StringsRessources.Return;
        miReturn.Enabled = true;
        Menu.MenuItems.Add(miReturn);
      }
      #endregion

      TicketOpening = false;
    }

    #endregion

    #region Properties

    protected bool ShowPreviousFormOnClose { get; set; }

    protected Type PreviousForm { get; set; }

    protected KeyValuePair<string, Type>[] Links { get; set; }

    #endregion

    #region Virtual Methods

    /// <summary>
    /// Default check before navigating: only a move to TableSelectView is checked, and it is
    /// cancelled when ConnectionStatus(true) returns false or throws a PRIVIVANBaseException.
    /// </summary>
    public virtual void OnButtonClick(object sender, Type type, CancelEventArgs args) {
      if (type == typeof(TableSelectView)) {
        try {
          if (!Exchange.ConnectionStatus(true)) {
            args.Cancel = true;
          }
        }
        catch (PRIVIVANBaseException) {
          args.Cancel = true;
        }
      }
    }
    protected bool TicketOpening {
      get; set;
    }
    #endregion

    #region Overriden Methods

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
    }

    /// <summary>
    /// On enable, ContentPanel shrinks to the visible desktop size recorded on first use. On
    /// disable, it returns to the saved form size, but only if one was ever recorded.
    /// </summary>
    private void InputPanel_EnabledChanged(object sender, EventArgs e) {
      if (InputPanel.Enabled) {

        if (SavedSize.IsEmpty) {
          SavedSize = this.Size;
        }

        if (SizeWithPanel.IsEmpty) {
          SizeWithPanel = new Size(InputPanel.VisibleDesktop.Width, InputPanel.VisibleDesktop.Height);
        }

        ContentPanel.Width = SizeWithPanel.Width;
        ContentPanel.Height = SizeWithPanel.Height;

      } else {
        if (!SavedSize.IsEmpty) {
          ContentPanel.Width = SavedSize.Width;
          ContentPanel.Height = SavedSize.Height;
        }
      }
    }

    #region Form Events

    protected override void OnActivated(EventArgs e) {
      if (!NavBarResized) {
        uint windowStyle = GetWindowLong(NavigationPanel.Handle, GWL_STYLE);
        // NavigationPanel has AutoScroll on, so long breadcrumbs produce a horizontal scroll bar;
        // 15 extra pixels keep the links from being hidden beneath it.
        if ((windowStyle & WS_HSCROLL) != 0) {
          NavigationPanel.Height += 15;
          NavBarResized = true;
        }
      }
      if (SystemSettings.Platform == WinCEPlatform.PocketPC)
        ShowHide.ShowTopStatusbar(false);

      base.OnActivated(e);
    }

    protected override void OnDeactivate(EventArgs e) {
      if (SystemSettings.Platform == WinCEPlatform.PocketPC)
        ShowHide.ShowTopStatusbar(true);

      base.OnDeactivate(e);
    }

    /// <summary>
    /// Reopens PreviousForm only when ShowPreviousFormOnClose is true and a type is known; forms
    /// left through LaunchFormByReflection have already cleared the flag.
    /// </summary>
    protected override void OnClosed(EventArgs e) {
      if (ShowPreviousFormOnClose && PreviousForm != null) {
        LaunchFormByReflection(PreviousForm);
      }

      base.OnClosed(e);
    }

    /// <summary>
    /// The screen-sized background bitmap goes with the form.
    /// </summary>
    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
      if (disposing && background != null)
        background.Dispose();
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);

      WindowState = FormWindowState.Maximized;
      MaximizeBox = false;

      // With no PreviousForm set, it falls back to the type of the last link; for example, Links
      // of [Home, Tables] gives the Tables type.
      if (Links != null && Links.Length > 0) {
        if (PreviousForm == null) {
          PreviousForm = Links[Links.Length - 1].Value;
        }

        NavigationPanel.SuspendLayout();

        #region Navigation
        int length = Links.Length;

        // A 1×1 bitmap is used only to get a Graphics for MeasureString.
        using (Image bmp = new Bitmap(1, 1)) {
          using (Graphics g = Graphics.FromImage(bmp)) {
            // Links are added from last to first, with a "> " separator added before every link
            // except the last. Three links give the collection order link3, "> ", link2, "> ",
            // link1.
            for (int i = length - 1; i >= 0; i--) {
              TransparentLinkLabel link = new TransparentLinkLabel();
              link.Text = Links[i].Key;
              link.Tag = Links[i].Value;
              link.Dock = DockStyle.Right;

              // Width is the measured text plus 5 pixels; height matches the navigation panel.
              link.Size = new Size((int)g.MeasureString(link.Text, this.Font).Width + 5, NavigationPanel.Height);
              link.Click += new System.EventHandler(label_Click);

              if ((i + 1) < length) {
                NavigationPanel.Controls.Add(new TransparentLabel() {
                  Text = "> ",
                  Dock = DockStyle.Right,
                  Size = new Size((int)g.MeasureString("> ", this.Font).Width, NavigationPanel.Height)
                });
              }

              NavigationPanel.Controls.Add(link);
            }
          }
        }
        #endregion

        NavigationPanel.ResumeLayout();

      } else {
        // Without links the breadcrumb bar is hidden, which leaves ContentPanel to fill the form.
        NavigationPanel.Hide();
      }
    }

    #endregion

    #endregion

    /// <summary>
    /// The link's Tag holds the target form type. The form itself, not the link, is passed as
    /// sender to OnButtonClick, and navigation goes ahead only if nothing cancels it.
    /// </summary>
    private void label_Click(object sender, EventArgs e) {
      Control ctrl = (sender as Control);

      if (ctrl != null) {
        CancelEventArgs args = new CancelEventArgs(false);
        OnButtonClick(this, ctrl.Tag as Type, args);

        if (!args.Cancel) {
          LaunchFormByReflection(ctrl.Tag as Type);
        }
      }
    }
    private void InitializeComponent() {
      this.NavigationPanel = new Prise_de_commande_PRIVIVAN.Controls.TransparentPanel();
      this.ContentPanel = new Prise_de_commande_PRIVIVAN.Controls.TransparentPanel();
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.SuspendLayout();
      // 
      // NavigationPanel
      // 
      this.NavigationPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.NavigationPanel.Location = new System.Drawing.Point(0, 0);
      this.NavigationPanel.Name = "NavigationPanel";
      this.NavigationPanel.Size = new System.Drawing.Size(238, 27);
      this.NavigationPanel.AutoScroll = true;
      // 
      // ContentPanel
      // 
      this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ContentPanel.Location = new System.Drawing.Point(0, 27);
      this.ContentPanel.Name = "ContentPanel";
      // 
      // FormBase
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.ContentPanel);
      this.Controls.Add(this.NavigationPanel);
      this.Name = "FormBase";
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Same cancellable navigation as the links, driven by the Type stored in a toolbar button's
    /// Tag; buttons without a Tag are ignored.
    /// </summary>
    private void ToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      if (e.Button != null && e.Button.Tag != null) {
        CancelEventArgs args = new CancelEventArgs(false);
        OnButtonClick(this, e.Button.Tag as Type, args);

        if (!args.Cancel) {
          LaunchFormByReflection(e.Button.Tag as Type);
        }
      }
    }

    /// <summary>
    /// Handles three cases. For the main form's type, the existing main form is shown and this form
    /// closes. For TicketView, TicketViewModel.ShowTicket is called, TicketOpening is set and this
    /// form stays open. Any other type is created and shown through reflection. A null type does
    /// nothing.
    /// </summary>
    protected void LaunchFormByReflection(Type form) {
      if (form != null) {
        if (Program.MainForm.GetType() == form) {
          Program.MainForm.Show();
          ShowPreviousFormOnClose = false;
          this.Close();
          return;
        }
        if (form == typeof(TicketView)) {
          TicketOpening = true;
          TicketViewModel.ShowTicket();
          return;
        }
        // Needs a public parameterless constructor; the parameterless Show is called through
        // reflection, and this form closes only when it is found.
        object objForm = Activator.CreateInstance(form);
        if (objForm != null) {
          MethodInfo show = objForm.GetType().GetMethod("Show", Type.EmptyTypes);
          if (show != null) {
            show.Invoke(objForm, new object[] { });
            ShowPreviousFormOnClose = false;
            this.Close();
          }
        }
      }
    }

    #region Virtual Methods

    /// <summary>
    /// The default always accepts; subclasses return false to reject their input.
    /// </summary>
    public virtual bool Validate() {
      return true;
    }

    #endregion

    /// <summary>
    /// Draws the bitmap at the origin at its own size; base painting runs only when there is no
    /// bitmap.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
      if (BackgroundImage != null) {
        e.Graphics.DrawImage(BackgroundImage, 0, 0);
      } else {
        base.OnPaint(e);
      }
    }
  }
}
