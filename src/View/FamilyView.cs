/*
 * Lists the restaurant's product families as buttons, ordered by ScreenRank and then Code. Each
 * button shows how many of the family's items are already on the current table's ticket. The
 * constructor sets up the title, the toolbar and link targets, and the form to return to.
 * CreateControls fills the shared content container. A click on a family with items stores that
 * family in the order configuration, opens the item list and closes this form, without showing the
 * previous form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.ViewModel;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN.View
{
  public class FamilyView : SelectFormBase
  {
    public FamilyView()
    {
      this.InitializeComponent();

      // The title gets the table caption and the Culteries value in parentheses added after the
      // designer text.
      this.Text += string.Format(" {0}({1})",
        Program.OrderConfiguration.Table.Caption, Program.OrderConfiguration.Table.Ticket.Culteries);

      this.ItemCount = Program.RestaurantConfiguration.Families.Count;
      // Grid display is the negation of the DisplayFamiliesInGrid option.
      this.DisplayGrid = !Program.Options.DisplayFamiliesInGrid;
      this.toolBarButton1.Tag = typeof(TableSelectView);
      this.toolBarButton3.Tag = typeof(MenuTableView);

      this.Container = this.ContentPanel.Controls;
      this.Links = new KeyValuePair<string, Type>[]
      {
          new KeyValuePair<string, Type>("Tables", typeof(TableSelectView)),
          new KeyValuePair<string, Type>(Program.OrderConfiguration.Table.Summary, typeof(MenuTableView)),
          new KeyValuePair<string, Type>("Ticket", typeof(TicketView))
      };
      // Links[1] is the table summary entry, so closing normally returns to MenuTableView.
      this.PreviousForm = this.Links[1].Value;
    }

    protected override void OnActivated(EventArgs e)
    {
      // Permet d'afficher le formulaire précédent à la fermeture de cette fenêtre
      this.ShowPreviousFormOnClose = true;

      base.OnActivated(e);
    }

    protected override void CreateControls()
    {
      // ThenBy on Code gives a fixed order to families that share a ScreenRank.
      foreach (var fam in Program.RestaurantConfiguration.Families.OrderBy(fam => fam.ScreenRank).
          ThenBy(fam => fam.Code))
      {
        Control button;
        // An image button is used only when images are enabled and this family has one; otherwise
        // the caption is shown.
        if (Program.Options.DisplayImage && fam.Image != null)
          button = this.CreateButton(fam.Image, false, false);
        else
          button = this.CreateButton(fam.Caption, false, false);

        button.Click += button_Click;
        // A family with no items gets a disabled button.
        button.Enabled = fam.Items.Count > 0;
        var privivanButton = button as IEBPButton;
        if (privivanButton != null)
        {
          privivanButton.Data = fam;

          // Vérifier si il y a au moins 1 article contenu dans la famille qui a été sélectionné sur
          // le ticket actuel
          uint sum = 0;
          // For example, two items with ticket quantities 2 and 1 give a sum of 3, so the button
          // text ends in " (3)"; a sum of 0 adds nothing.
          foreach (var item in fam.Items)
            sum += Program.OrderConfiguration.Table.Ticket.GetQuantities(item.Code);

          if (sum > 0)
            button.Text += string.Format(" ({0})", sum);
        }

        this.Container.Add(button);
      }
    }

    private void button_Click(object sender, EventArgs e)
    {
      IEBPButton button = sender as IEBPButton;

      if (button != null)
      {
        Family family = button.Data as Family;

        if (family != null && family.Items.Count > 0)
        {
          // Through "as", the order configuration gets null when the family object is not a
          // FamilyViewModel.
          Program.OrderConfiguration.Family = family as FamilyViewModel;

          new ItemsView().Show();

          // The flag is cleared before Close so the previous form is not shown on top of the newly
          // opened ItemsView.
          this.ShowPreviousFormOnClose = false;
          this.Close();
        }
        else if (family != null)
          MessageBox.Show(StringsRessources.FamilyEmpty);
      }
    }

    #region Designer Generated Code

    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ToolBarButton toolBarButton1;
    private System.Windows.Forms.ToolBarButton toolBarButton2;
    private System.Windows.Forms.ToolBarButton toolBarButton3;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FamilyView));
      this.imageList1 = new System.Windows.Forms.ImageList();
      this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
      this.SuspendLayout();
      // 
      // imageList1
      // 
      this.imageList1.Images.Clear();
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
      // 
      // toolBarButton1
      // 
      this.toolBarButton1.ImageIndex = 0;
      // 
      // toolBarButton2
      // 
      this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // toolBarButton3
      // 
      this.toolBarButton3.ImageIndex = 1;
      // 
      // FamilyView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(238, 270);
      this.Name = "FamilyView";
      this.Text = "Famille d'articles";
      this.Controls.SetChildIndex(this.NavigationPanel, 0);
      this.Controls.SetChildIndex(this.ContentPanel, 0);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
