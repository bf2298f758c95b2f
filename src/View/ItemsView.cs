using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.ViewModel;

namespace Prise_de_commande_PRIVIVAN.View
{
  /// <summary>
  /// Lists the items of the chosen family as buttons. Choosing an item puts a copy of it on the
  /// ticket of the current table; the waiter stays here to add more.
  /// </summary>
  public class ItemsView : SelectFormBase
  {
    public ItemsView()
    {
      this.InitializeComponent();

      this.Text += string.Format(" {0}({1})",
        Program.OrderConfiguration.Table.Caption, Program.OrderConfiguration.Table.Ticket.Culteries);

      this.ItemCount = Program.OrderConfiguration.Family.Items.Count;
      this.DisplayGrid = !Program.Options.DisplayItemsInGrid;

      this.Container = this.ContentPanel.Controls;
      this.Links = new KeyValuePair<string, Type>[]
      {
          new KeyValuePair<string, Type>("Tables", typeof(TableSelectView)),
          new KeyValuePair<string, Type>(Program.OrderConfiguration.Table.Summary, typeof(MenuTableView)),
          new KeyValuePair<string, Type>(Program.OrderConfiguration.Family.Caption, typeof(FamilyView)),
          new KeyValuePair<string, Type>("Ticket", typeof(TicketView))
      };
      // Back navigation goes to the families (Links[2]).
      this.PreviousForm = this.Links[2].Value;
    }

    protected override void OnActivated(EventArgs e)
    {
      // Permet d'afficher le formulaire précédent à la fermeture de cette fenêtre
      this.ShowPreviousFormOnClose = true;

      base.OnActivated(e);
    }

    protected override void CreateControls()
    {
      foreach (var item in Program.OrderConfiguration.Family.Items.OrderBy(item => item.Code))
      {
        Control button;
        if (Program.Options.DisplayImage && item.Image != null)
          button = this.CreateButton(item.Image, false, true);
        else
          button = this.CreateButton(item.Caption, false, false);

        button.Click += button_Click;
        var privivanButton = button as IEBPButton;
        if (privivanButton != null)
        {
          privivanButton.Data = item;
          ShowQuantity(button, item);
        }

        this.Container.Add(button);
      }
    }

    /// <summary>
    /// The caption, followed by the quantity already on the ticket when there is one, as on the
    /// family buttons.
    /// </summary>
    private void ShowQuantity(Control button, Item item)
    {
      uint sum = Program.OrderConfiguration.Table.Ticket.GetQuantities(item.Code);

      button.Text = sum > 0 ? string.Format("{0} ({1})", item.Caption, sum) : item.Caption;
    }

    /// <summary>
    /// A menu asks its number and courses through ShowMenu, which puts it on the ticket; any other
    /// item asks its kitchen comments and is added at its own level.
    /// </summary>
    private void button_Click(object sender, EventArgs e)
    {
      IEBPButton button = sender as IEBPButton;
      ItemViewModel item = button != null ? button.Data as ItemViewModel : null;

      if (item != null)
      {
        ItemViewModel itemToAdd = item.Clone();

        if (itemToAdd.IsMenu)
          itemToAdd.ShowMenu();
        else
        {
          itemToAdd.ShowKitchenComment();
          Program.OrderConfiguration.Table.Ticket.Add(itemToAdd);
        }

        ShowQuantity((Control)sender, item);
      }
    }

    #region Designer Generated Code

    private System.ComponentModel.IContainer components = null;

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
      this.SuspendLayout();
      // 
      // ItemsView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(238, 270);
      this.Name = "ItemsView";
      this.Text = "Articles";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
