/*
 * Shows one price with a label, a tooltip and an arrow for whether it rose, fell or stayed the
 * same since it was last shown. Prices arrive as integer strings that may contain commas. Each
 * method strips the commas, parses an Int32 and, where it displays the value, reformats it with
 * comma groups of three. Parse failures are logged and leave the display unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WpfApp1.ui;

namespace WpfApp1
{
	/// <summary>
	/// Interaction logic for ucOneValueRow.xaml
	/// </summary>
	public partial class ucOneValueRow : UserControl
	{
		private static ImageSource upimg;
		private static ImageSource downimg;
		private static ImageSource equalimg;

		public ucOneValueRow()
		{
			this.InitializeComponent();
			// InitialImages is an instance method that overwrites the shared static images, so
			// every new row reloads them.
			InitialImages();
		}

		public void InitialImages()
		{
			try
			{
				upimg = new BitmapImage(new Uri("Images/uparrow1.png", UriKind.Relative));
				downimg = new BitmapImage(new Uri("Images/downarrow1.png", UriKind.Relative));
				equalimg = new BitmapImage(new Uri("Images/equal1.png", UriKind.Relative));
			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
			}
		}

		public void setThreePrices(String s)
		{
			try
			{
				// For example, "1234567" and "1,234,567" both parse to 1234567 and display as
				// "1,234,567". A decimal, or a value beyond the Int32 range, throws and is logged.
				var i = Int32.Parse(s.Replace(",",""));
				txbRowPrice.Text = i.ToString("N0", new NumberFormatInfo() {
					NumberGroupSizes = new int[] { 3 },
					NumberGroupSeparator = ","
				});
			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
			}
		}

		public void setLabelPrices(String l)
		{
			try
			{
				txbRowText.Text = l;
			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
			}
		}

		public void setIcon(String pNew)
		{
			try
			{
				var intNew = Int32.Parse(pNew.Replace(",", ""));
				// The old price is read back from the displayed text, so this must run before
				// setThreePrices replaces it.
				var intOld = Int32.Parse(txbRowPrice.Text.Replace(",", ""));
				// A displayed price of 0 gives the equal image whatever the new price is.
				if (intOld == 0)
				{
					imgUpDown1.Source = equalimg;
				}
				else if (intNew > intOld)
				{
					imgUpDown1.Source = upimg;
				}
				else if (intNew < intOld)
				{
					imgUpDown1.Source = downimg;
				}
				else if (intNew == intOld)
				{
					imgUpDown1.Source = equalimg;
				}
			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
			}
		}

		public void set_tooltip(String pp)
		{
			try
			{
				// With null, the tooltip repeats the displayed price: "1,500" stays "1,500".
				if (pp != null)
				{
					var tm = Int32.Parse(pp.Replace(",", ""));
					txbRowPrice.ToolTip =tm.ToString("N0", new NumberFormatInfo() {
						NumberGroupSizes = new int[] { 3 },
						NumberGroupSeparator = ","
					});
				}
				else
				{
					var tm = Int32.Parse(txbRowPrice.Text.Replace(",", ""));
					txbRowPrice.ToolTip = tm.ToString("N0", new NumberFormatInfo()
					{
						NumberGroupSizes = new int[] { 3 },
						NumberGroupSeparator = ","
					});
				}

			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
			}

		}
	}
}
