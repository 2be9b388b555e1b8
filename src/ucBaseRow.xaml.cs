/*
 * Builds a base row's price area by choosing a child control from how many prices arrive. One
 * price goes to a single-value row. Two go to a fading row or a fixed side-by-side row, chosen by
 * the animation name. More than two go to a second fading row. Each child is created on first use
 * and kept in a field, so later calls reuse it and let it compare new prices with the ones it
 * already shows. Exceptions are caught and written to the error file.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WpfApp1.ui;

namespace WpfApp1
{
	/// <summary>
	/// Interaction logic for ucBaseRow.xaml
	/// </summary>
	public partial class ucBaseRow : UserControl
	{
		private DispatcherTimer TxtTimer = new DispatcherTimer();
		private static ImageSource upimg;
		private static ImageSource downimg;
		private static ImageSource equalimg;

		public static void InitialImages()
		{
			try
			{
				upimg = new BitmapImage(new Uri("Images/uparrow1.png", UriKind.Relative));
				downimg = new BitmapImage(new Uri("Images/downarrow1.png", UriKind.Relative));
				equalimg = new BitmapImage(new Uri("Images/equal1.png", UriKind.Relative));
			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class : ucBaseRow");
			}
		}

		public ucBaseRow()
		{
			try
			{
				this.InitializeComponent();
				
				// This runs on every construction, so the shared static images are replaced with
				// fresh bitmaps each time a row is created.
				InitialImages();

			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
			}
		}

		/// <summary>
		/// Cached children, one per layout. The two-price fade and the more-than-two fade keep
		/// separate instances, so their previous prices stay apart.
		/// </summary>
		private ucOneValueRow ucOne;
		private ucFadeValueRow ucFade;
		private ucFadeValueRow UcFadeMore2;
		private ucMultiplePriceFixed ucMultiple;


		/// <summary>
		/// Fills the grid of the up row with the child matching lst.Count; the fixed layout fills
		/// this row's own grid instead. h sets the height of both the child and the grid. An empty
		/// list leaves the grid as it was, and so do two prices with an Anims value other than
		/// fadeAnim or fixedAnim.
		/// </summary>
		public void setSettingRow(List<MultiplePrice> lst, String Anims, double h,StackPanel sp,ucBaseRow up)
		{
			try
			{
				if (lst.Count == 1)
				{
					// setIcon runs before setThreePrices, so the arrow compares the new price with
					// the one still displayed: shown 1,200 and new 1,500 gives the up arrow. A
					// reused control's tooltip also comes from that still-displayed price.
					if (ucOne != null)
					{
						ucOne.setIcon(lst[0].price);
						ucOne.set_tooltip(null);

					}
					else
					{
						ucOne = new ucOneValueRow();
						ucOne.setIcon(lst[0].price);
						ucOne.set_tooltip(lst[0].price);
					}

					ucOne.Height = h;
					ucOne.Margin = new Thickness(0, 0, 0, 0);
					ucOne.setLabelPrices(lst[0].TxtMain);
					ucOne.setThreePrices(lst[0].price);

					up.gridKoliPriceRow.Children.Clear();
					up.gridKoliPriceRow.Height = h;
					up.gridKoliPriceRow.Margin = new Thickness(0, 0, 0, 0);
					up.gridKoliPriceRow.Children.Add(ucOne);
				}
				else if (lst.Count == 2)
				{
					if (Anims.Equals("fadeAnim"))
					{

						if (ucFade != null)
						{
							ucFade.ComparePrices(lst.ToArray(), ucFade.getPeriviousLstPrice(), false);
							ucFade.set_tooltip(null, 0);
						}
						else
						{
							ucFade = new ucFadeValueRow();
							// On first creation the list is passed as both the new and the
							// previous prices, with the last argument true instead of false.
							ucFade.ComparePrices(lst.ToArray(), lst.ToArray(), true);
							ucFade.set_tooltip(lst[0].price, 1);
						}

						ucFade.Height = h;
						ucFade.Margin = new Thickness(0, 0, 0, 0);
						ucFade.SetLst(lst);
						ucFade.setThreePrices(lst[0].price);
						ucFade.setLabelPrices(lst[0].TxtMain + " " + lst[0].Txt);
						ucFade.setIcons(0);
						ucFade.InitAnim();

						up.gridKoliPriceRow.Children.Clear();
						up.gridKoliPriceRow.Height = h;
						up.gridKoliPriceRow.Margin = new Thickness(0, 0, 0, 0);
						up.gridKoliPriceRow.Children.Add(ucFade);
					}
					else if (Anims.Equals("fixedAnim"))
					{
						if (ucMultiple != null)
						{
							ucMultiple.setIcon(lst[0].price);
							ucMultiple.set_tooltip_right(null);
							ucMultiple.set_tooltip_left(null);

						}
						else
						{
							ucMultiple = new ucMultiplePriceFixed();
							// A new fixed control gets the first price for both setIcon arguments,
							// and each tooltip comes from its own side's price.
							ucMultiple.setIcon(lst[0].price, lst[0].price);
							ucMultiple.set_tooltip_right(lst[0].price);
							ucMultiple.set_tooltip_left(lst[1].price);
						}
						ucMultiple.Height = h;
						ucMultiple.Margin = new Thickness(0, 0, 0, 0);
						ucMultiple.Padding = new Thickness(0, 0, 0, 0);
						ucMultiple.setLablePricesMain(lst[0].TxtMain);
						ucMultiple.setLabelPricesRight(lst[0].Txt);
						ucMultiple.setLabelPricesLeft(lst[1].Txt);
						ucMultiple.setThreePricesRight(lst[0].price);
						ucMultiple.setThreePricesLeft(lst[1].price);
						// Column definitions are cleared too, leaving a single column for the
						// child.
						this.gridKoliPriceRow.ColumnDefinitions.Clear();
						this.gridKoliPriceRow.Children.Clear();
						this.gridKoliPriceRow.Height = h;
						this.gridKoliPriceRow.Margin = new Thickness(0, 0, 0, 0);
						this.gridKoliPriceRow.Children.Add(ucMultiple);
						// Only this layout clears the backgrounds of the passed panel and the up
						// row.
						sp.Background = System.Windows.Media.Brushes.Transparent;
						up.Background = System.Windows.Media.Brushes.Transparent;
					}
				}
				else if (lst.Count > 2)
				{
					if (UcFadeMore2 != null)
					{
						UcFadeMore2.ComparePrices(lst.ToArray(), UcFadeMore2.getPeriviousLstPrice(), false);
						UcFadeMore2.set_tooltip(null, 0);
					}
					else
					{
						UcFadeMore2 = new ucFadeValueRow();
						UcFadeMore2.ComparePrices(lst.ToArray(), lst.ToArray(), true);
						UcFadeMore2.set_tooltip(lst[0].price, 1);
					}

					UcFadeMore2.Height = h;
					UcFadeMore2.Margin = new Thickness(0, 0, 0, 0);
					UcFadeMore2.SetLst(lst);
					UcFadeMore2.setThreePrices(lst[0].price);
					UcFadeMore2.setLabelPrices(lst[0].TxtMain + " " + lst[0].Txt);
					UcFadeMore2.setIcons(0);
					UcFadeMore2.InitAnim();

					up.gridKoliPriceRow.Children.Clear();
					up.gridKoliPriceRow.Height = h;
					up.gridKoliPriceRow.Margin = new Thickness(0, 0, 0, 0);
					up.gridKoliPriceRow.Children.Add(UcFadeMore2);
				}
			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
			}
		}
	}
}
