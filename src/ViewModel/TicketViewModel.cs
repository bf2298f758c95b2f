using System;
using System.Collections.Generic;
using System.Linq;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.View;
using System.Windows.Forms;
#if (COMPACT_FRAMEWORK)
using OpenNETCF.ComponentModel;
#else
#endif

namespace Prise_de_commande_PRIVIVAN.ViewModel
{
    public class TicketViewModel : Ticket
    {
        public int MaxLevel
        {
            get
            {
                int max = 0;
                try
                {
                    max = this.FlatTicket().Cast<ItemViewModel>().Select(item => item.Level).Max();
                }
                catch (InvalidOperationException)
                {
                }
                return max;
            }
        }

        public void CreateAllLevel(int level)
        {
            if (Items.ContainsKey(level) == false)
            {
                for (int i = 1; i < level; i++)
                {
                    if (Items.ContainsKey(i) == false)
                    {
                        Items[i] = new List<Item>();
                    }
                }
                Items[level] = new List<Item>();
            }
        }

        public TicketViewModel FlatTicket()
        {
            TicketViewModel toReturn = new TicketViewModel();

            foreach (ItemViewModel item in this.Cast<ItemViewModel>().OrderBy(it => it.Level))
            {
                if (item.IsMenu)
                {
                    if (item.Components != null)
                    {
                        foreach (Item component in item.Components)
                        {
                            toReturn.CreateAllLevel(component.Level);
                            toReturn.Items[component.Level].Add(component as ItemViewModel);
                        }
                    }
                }
                else
                {
                    if ((item.CafeFlag & Item.FlagResto.ASuivre) != Item.FlagResto.ASuivre)
                    {
                        toReturn.CreateAllLevel(item.Level);
                        toReturn.Items[item.Level].Add(item);
                    }
                }
            }

            return toReturn;
        }

        public static void ShowTicket()
        {
            using (TicketView frmTkt = new TicketView())
            {
                if (frmTkt.ShowDialog() == DialogResult.Retry)
                {
                    frmTkt.Close();
                    frmTkt.Dispose();
                    ShowTicket();
                }
            }
        }
    }
}
