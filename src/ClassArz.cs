/*
 * Display control that shows one labelled rate at a time. Each property setter stores its value,
 * replaces the contents of strlist with a single labelled line and passes that list to the
 * inherited setText. The constructor seeds the list with one empty line, clears and sets the text,
 * and sets the font size to 18.
 */
using System;
using System.Collections.Generic;
using WpfApp1.ui;

namespace WpfApp1
{
    public class ClassArz : ucMrqueeText
    {
        private const string ONCE = "هر انس طلا:";
        private const string DOLAR = "دلار:";
        private const string EURO = "یورو:";
        private const string DERHAM = "درهم:";
        private const string NOGHRE = "نقره:";

        // LIST OF STRING FOR  ARZ RATE PANEL
        List<String> strlist;

        // PRIVATE VARIABLES FOR USER CONTROL
        private String once;
        private String dolar;
        private String euro;
        private String derham;
        private String noghre;

        // PROPERTIES FOR USER CONTROL
        public string Once { get => once; set { once = value; if (once.Equals("")) { once = "0"; } strlist.Clear(); strlist.Add("هر انس طلا:  " + once); setText(strlist); } }
        /// <summary>
        /// Once, Dolar and Euro store "0" when given an empty string, and a null value throws on
        /// Equals before the text changes. Derham and Noghre show whatever value they receive. Each
        /// setter shows only its own line.
        /// </summary>
        public string Dolar { get => dolar; set { dolar = value; if (dolar.Equals("")) { dolar = "0"; } strlist.Clear(); strlist.Add("دلار:  " + dolar); setText(strlist); } }
        public string Euro { get => euro; set { euro = value; if (euro.Equals("")) { euro = "0"; } strlist.Clear(); strlist.Add("یورو:  " + euro); setText(strlist); } }
        public string Derham { get => derham; set { derham = value; strlist.Clear(); strlist.Add("درهم:  " + derham); setText(strlist); } }
        public string Noghre { get => noghre; set { noghre = value; strlist.Clear(); strlist.Add("نقره:  " + noghre); setText(strlist); } }


        public ClassArz()                    //  CONSTRUCTOR OF CLASSARZ USER CONTROL
        {
            try
            {
                // CREATING A LIST OF STRINGS TO CONTAIN THE ARZ RATE VALUES
                this.strlist = new List<string>();
                // Seeds the list with one empty line, so setText below receives a list that is not
                // empty.
                strlist.Add("");        // INITIAL VALUE
                this.clearText();
                this.setText(strlist);
                this.TextFontSize = 18;
            }
            catch (Exception ex)
            {

                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }


    }
}
