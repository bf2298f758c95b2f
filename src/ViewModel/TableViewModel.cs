/*
 * Adds to a restaurant table the state and display values used to draw it: busy, locked, colours
 * and caption text. It exports the table's ticket as an order XML element, and reads the shared
 * lock directory to find which tables have saved orders and which are held by this or other
 * devices. Lock files there are named "<table>.<device>.lock" and ticket files "<table>.xml".
 * Display and export read Ticket as a TicketViewModel holding ItemViewModel lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Drawing;
using Prise_de_commande_PRIVIVAN.Helpers;

namespace Prise_de_commande_PRIVIVAN.ViewModel
{
	public class TableViewModel : Model.Table
	{
		/// <summary>
		/// Busy when the table holds a ticket or is linked to a master table.
		/// </summary>
		public bool	IsBusy
		{
			get
			{
				if (Ticket != null || TableMaster != null)
					return true;
				return false;
			}
		}

		public string Summary
		{
			// Needs Ticket to be a TicketViewModel.
			get { return string.Format(" {0}({1})", base.Caption, (this.Ticket as TicketViewModel).Culteries); }
		}

		public bool IsPrinting
		{
			get;
			set;
		}

		public string LockFileName
		{
			get;
			set;
		}

		public bool LastSendResult
		{
			get;
			set;
		}

		public string PieceNumber
		{
			get;
			set;
		}

		/// <summary>
		/// A locked table is dark red and a free one uses ColorTextFree. A busy table uses
		/// ColorToCash only when its ticket is at the ADDITION level; otherwise, including a linked
		/// table with no ticket, it uses ColorBusy.
		/// </summary>
		public Color TextColor
		{
			get
			{
				if (!Locked)
				{
					if (!IsBusy)
						return Program.OptionsTables.ColorTextFree;
					else if (Ticket == null || Ticket.CurrentLevel != Model.Ticket.ADDITION)
						return Program.OptionsTables.ColorBusy;
					else
						return Program.OptionsTables.ColorToCash;
				}

				return Color.DarkRed;
			}
		}

		public Color BackColor
		{
			get
			{
				if (Locked)
					return SystemColors.Control;

				// CurrentLevel 1 to 10 selects ColorFollow[0] to [9]; e.g. level 3 gives
				// ColorFollow[2], while level 0 or 11 falls back to SystemColors.Control. A linked
				// table with no ticket skips this and gets ColorBackFree.
				if (IsBusy && Ticket != null)
				{
					int index = Ticket.CurrentLevel - 1;

					if (index >= 0 && index < 10)
						return Program.OptionsTables.ColorFollow[index];

					return SystemColors.Control;
				}

				return Program.OptionsTables.ColorBackFree;
			}
		}

		public string Text
		{
			get
			{
				// Two lines: the caption, then the covers, the places or the master table it is
				// linked to.
				string text = Caption + "\r\n";

				if (base.TableMaster == null)
				{
					if (Ticket != null)
						text += (Ticket as TicketViewModel).Culteries + " couvert(s)";
					else if(NumberPlaces > 0)
						text += NumberPlaces + " place(s)";
				}
				else
					text += "(liée " + base.TableMaster + ")";

				return text;
			}
		}

		public IEnumerable<TableViewModel> Childs
		{
			// Tables whose TableMaster is this table's Code. The query runs again on each
			// enumeration.
			get { return from table in Program.RestaurantConfiguration.Tables.Cast<TableViewModel>() where table.TableMaster == Code select table; }
		}

		public TableViewModel()
			: base()
		{
			LastSendResult = true;
		}

		/// <summary>
		/// Writes one order element for this table's ticket: header fields, linked child tables and
		/// covers, then the items regrouped by level. Needs a TicketViewModel ticket whose lines,
		/// menu components included, are all ItemViewModel.
		/// </summary>
		public void WriteToXml(XmlTextWriter writer)
		{
			if (writer.Settings != null)
				writer.Settings.Encoding = Encoding.UTF8;

			writer.WriteStartElement("order");

			writer.WriteStartElement("orderdate");
			writer.WriteValue(DateTime.Now);
			writer.WriteEndElement();

			writer.WriteStartElement("ebptypepiece");
			writer.WriteValue(24);
			writer.WriteEndElement();

			writer.WriteStartElement("orderstatuscode");
			writer.WriteValue(20);
			writer.WriteEndElement();

			if (base.CurrentWaiter != null)
			{
				writer.WriteStartElement("salesrepcode");
				writer.WriteValue(base.CurrentWaiter.Code);
				writer.WriteEndElement();
			}

			writer.WriteStartElement("tablerepcode");
			writer.WriteValue(base.Code);
			writer.WriteEndElement();

			IEnumerable<TableViewModel> childs = this.Childs;
			if (childs.Count() > 0)
			{
				writer.WriteStartElement("childsrepcode");
				foreach (TableViewModel child in childs)
				{
					writer.WriteStartElement("childrepcode");
					writer.WriteValue(child.Code);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}

			writer.WriteStartElement("nbcouvert");
			writer.WriteValue((this.Ticket as TicketViewModel).Culteries);
			writer.WriteEndElement();

			writer.WriteStartElement("level");
			// A MaxLevel of 0 is written as 1.
			int maxLevel = ((this.Ticket as TicketViewModel).MaxLevel != 0 ? (this.Ticket as TicketViewModel).MaxLevel : 1);
			writer.WriteValue(maxLevel);
			writer.WriteEndElement();

			// The current follow level is sent only while printing.
			if (this.IsPrinting)
			{
				writer.WriteStartElement("follow");
				writer.WriteValue(this.Ticket.CurrentLevel);
				writer.WriteEndElement();
			}

			writer.WriteStartElement("items");

			// Lines are sorted by level and then grouped by code and formatted comment, so a
			// group's first item has the lowest level. E.g. code X at levels 1 and 2 with the same
			// comment makes one group at level 1.
			var items = from it in Ticket.Cast<ItemViewModel>().OrderBy(it => it.Level)
						group it by new { it.Code, it.KitchenCommentFormated } into g
						select new
						{
							Count = g.Count(),
							Item = g.First(),
							Items = g
						};

			// A scratch ticket that rebuilds the lines level by level. CreateAllLevel runs before
			// every Items[...] access for that level.
			var ticketByLevel = new TicketViewModel();

			foreach( var i in items )
			{
				ticketByLevel.CreateAllLevel(i.Item.Level);

				// Identical menus fold into one line: the group's first menu item itself gets
				// Quantities set to the group size. Every menu in the group still adds its own
				// components at their own levels, so two identical menus give quantity 2 plus both
				// sets of components.
				if (i.Item.IsMenu)
				{
					i.Item.Quantities = (uint)i.Count;
					ticketByLevel.Items[i.Item.Level].Add(i.Item);

					if (i.Item.Components != null)
					{
						foreach (ItemViewModel itmp in i.Items)
						{
							if (itmp.Components != null)
							{
								foreach (Model.Item component in itmp.Components)
								{
									ticketByLevel.CreateAllLevel(component.Level);
									ticketByLevel.Items[component.Level].Add(component);
								}
							}
						}
					}
				}
				else if ((i.Item.CafeFlag & Model.Item.FlagResto.ASuivre) != Model.Item.FlagResto.ASuivre)
				{
					// Non-menu quantities add up, with a null quantity counted as 0, e.g. 2 + null
					// + 1 gives 3. The sum goes on a copy, so the ticket's own lines keep theirs.
					ItemViewModel line = i.Item.Clone();
					line.KitchenComments = i.Item.KitchenComments;
					line.Quantities = (uint)i.Items.Sum(it => it.Quantities ?? 0);
					ticketByLevel.Items[i.Item.Level].Add(line);
				}
			}

			// Menu components are cast here too, so they must be ItemViewModel.
			foreach (var item in from it in ticketByLevel.Cast<ItemViewModel>().OrderBy(it => it.Level)
								 select it)
			{
				writer.WriteStartElement("item");

				writer.WriteStartElement("name");

				// An ASuivre line is written as a separator. It is named from Follows for its
				// level, or "A suivre N" if there is none, with resto 1 and linetype 2.
				if ((item.CafeFlag & Model.Item.FlagResto.ASuivre) == Model.Item.FlagResto.ASuivre)
				{
					var follows = Program.RestaurantConfiguration.Follows;
					var followName = follows.Where(x => x.Key == item.Level).Select(x => x.Value).FirstOrDefault();

					if (followName == null)
						followName = "A suivre " + item.Level;

					writer.WriteString(followName);

					writer.WriteEndElement();//Fin name

					writer.WriteStartElement("resto");
					writer.WriteString("1");
					writer.WriteEndElement();//Fin resto

					writer.WriteStartElement("linetype");
					writer.WriteString("2");
					writer.WriteEndElement();//Fin linetype

					writer.WriteStartElement("level");
					writer.WriteString(item.Level.ToString());
					writer.WriteEndElement();//Fin level

					writer.WriteEndElement();//Fin item
				}
				else
				{
					writer.WriteString(item.Caption);
					writer.WriteEndElement();

					writer.WriteStartElement("code");

					writer.WriteString(item.Code);
					writer.WriteEndElement();

					writer.WriteStartElement("level");
					// Menu headers go out at level 0 and other lines at their own level.
					writer.WriteString(item.IsMenu ? "0" : item.Level.ToString());
					writer.WriteEndElement();

					writer.WriteStartElement("quantity");
					// Quantities is nullable, and a null one writes an empty string.
					writer.WriteString(item.Quantities.ToString());
					writer.WriteEndElement();

					// A line belonging to a menu names its menu and the menu's follow level.
					if (item.IsMenuLigne)
					{
						writer.WriteStartElement("menu");
						writer.WriteString(item.Menu);
						writer.WriteEndElement();

						writer.WriteStartElement("follow");
						writer.WriteString(item.MenuLevel.ToString());
						writer.WriteEndElement();
					}

					writer.WriteStartElement("resto");

					var comment = item.KitchenCommentFormated;

					// CommentaireCuisineMaitre on resto tells that a comment line follows this item.
					if (comment != null)
						writer.WriteString(((int)(item.CafeFlag | Model.Item.FlagResto.CommentaireCuisineMaitre)).ToString());
					else
						writer.WriteString(((int)item.CafeFlag).ToString());

					writer.WriteEndElement();

					writer.WriteEndElement();//Fin item

					var commentformated = item.KitchenCommentFormated;

					// The kitchen comment goes out as its own type 2 line right after the item,
					// with CommentaireCuisine set on resto and hyphens swapped for '@'.
					if (commentformated != null)
					{
						writer.WriteStartElement("item");
						writer.WriteStartElement("name");
						writer.WriteString(commentformated.Replace('-', '@'));
						writer.WriteEndElement();//fin name

						writer.WriteStartElement("linetype");
						writer.WriteString("2");
						writer.WriteEndElement();//fin linetype

						if (item.IsMenuLigne)
						{
							writer.WriteStartElement("menu");
							writer.WriteString(item.Menu);
							writer.WriteEndElement();
						}

						writer.WriteStartElement("resto");
						writer.WriteString(((int)(item.CafeFlag | Model.Item.FlagResto.CommentaireCuisine)).ToString());
						writer.WriteEndElement();

						writer.WriteEndElement();//fin item
					}
				}
			}

			// When ticketByLevel.Items is empty, a single level 1 separator is written in its
			// place.
			if (ticketByLevel.Items.Count == 0)
			{
				writer.WriteStartElement("item");

				writer.WriteStartElement("name");
				var follows = Program.RestaurantConfiguration.Follows;
				var followName = follows.Where(x => x.Key == 1).Select(x => x.Value).FirstOrDefault();
				if (followName == null)
					followName = "A suivre 1";

				writer.WriteString(followName); 
				writer.WriteEndElement();

				writer.WriteStartElement("resto");
				writer.WriteString("1");
				writer.WriteEndElement();

				writer.WriteStartElement("linetype");
				writer.WriteString("2");
				writer.WriteEndElement();

				writer.WriteStartElement("level");
				writer.WriteString(1.ToString());
				writer.WriteEndElement();

				writer.WriteEndElement();
			}

			// Closes items, then the order element.
			writer.WriteEndElement();


			writer.WriteEndElement();//fin

		}

		/// <summary>
		/// Writes the closing fields of a separator line (resto 1, linetype 2, level) and closes
		/// the item element the caller opened.
		/// </summary>
		private void WriteEndItem(XmlTextWriter writer , ItemViewModel item )
		{
			writer.WriteStartElement("resto");
			writer.WriteString("1");
			writer.WriteEndElement();//Fin resto

			writer.WriteStartElement("linetype");
			writer.WriteString("2");
			writer.WriteEndElement();//Fin linetype

			writer.WriteStartElement("level");
			writer.WriteString(item.Level.ToString());
			writer.WriteEndElement();//Fin level

			writer.WriteEndElement();//Fin item
		}

		public static string[] GetLockedTables()
		{
			// E.g. "12.3.lock" with DeviceID 5: the part after the first dot, "3", differs from
			// "5", so "12" is kept. Table codes are cut at the first dot. Any failure is logged
			// and returns an empty array.
			try
			{
				// Lock files are named "<table>.<device>.lock"; this keeps the table codes of those
				// held by other devices.
				return (from file in Directory.GetFiles(Program.LockDirectory, "*.*.lock")
						let fileName = Path.GetFileNameWithoutExtension(file)
						where fileName.Substring(fileName.IndexOf('.') + 1) != Program.Options.DeviceID.ToString()
						select fileName.Substring(0, fileName.IndexOf('.'))).ToArray();
			}
			catch (IOException e)
			{
				Logger.Log(e);
			}
			catch (Exception e)
			{
				Logger.Log(e);
			}

			return new string[] {};
		}

		public static string[] GetTablesInOrder()
		{
			try
			{
				// Ticket files are named "<table>.xml"; this returns the table codes.
				return (from file in Directory.GetFiles(Program.LockDirectory, "*.xml")
						let fileName = Path.GetFileName(file)
						select fileName.Substring(0 , fileName.LastIndexOf('.'))).ToArray();
			}
			catch (IOException e)
			{
				Logger.Log(e);
			}
			catch (Exception e)
			{
				Logger.Log(e);
			}

			return new string[] {};
		}

		public static TableViewModel[] GetMyTables()
		{
			try
			{
				// The reverse filter keeps this device's locks and maps each code to its table. If
				// a code matches no table, First throws, the general catch logs it, and the whole
				// result is empty.
				return (from file in Directory.GetFiles(Program.LockDirectory, "*.*.lock")
						   let fileName = Path.GetFileNameWithoutExtension(file)
						   where fileName.Substring(fileName.IndexOf('.') + 1) == Program.Options.DeviceID.ToString()
						   select Program.RestaurantConfiguration.Tables.First(item => item.Code == fileName.Substring(0, fileName.IndexOf('.'))) as TableViewModel).ToArray();
			}
			catch (IOException e)
			{
				Logger.Log(e);
			}
			catch (Exception e)
			{
				Logger.Log(e);
			}

			return new TableViewModel[] { };
		}

		public bool LoadFromXml( string xmlFile )
		{
			return true;
		}
	}
}
