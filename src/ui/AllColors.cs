/*
 * Holds one set of theme colours as five strings. setColorBg fills the dark, light and primary
 * background colours from a theme name, setColorText fills the text and price colours, and
 * getColor does both. The getters return what was last set, or null before any known name was
 * given.
 */
namespace WpfApp1.ui
{
    /// <summary>
    /// The colours of the ten background themes and the two text themes the settings window
    /// offers, as "#RRGGBB" strings for BrushConverter. A name outside these leaves the colours
    /// as they were.
    /// </summary>
    public class AllColors
    {
        /// <summary>
        /// Each field stays null until a known theme name sets it, and keeps its value when an
        /// unknown name comes later.
        /// </summary>
        string dark, light, primary, textColor, priceColor;

        public void setColorBg(string theme)
        {
            switch (theme)
            {
                case "purple": setBg("#4A148C", "#9C4DCC", "#6A1B9A"); break;
                case "blue": setBg("#0D47A1", "#5472D3", "#1565C0"); break;
                case "lightBlue": setBg("#01579B", "#4FC3F7", "#0288D1"); break;
                case "grey": setBg("#37474F", "#90A4AE", "#607D8B"); break;
                case "lightGrey": setBg("#9E9E9E", "#F5F5F5", "#E0E0E0"); break;
                case "green": setBg("#1B5E20", "#66BB6A", "#2E7D32"); break;
                case "black": setBg("#000000", "#424242", "#212121"); break;
                case "pink": setBg("#880E4F", "#F48FB1", "#C2185B"); break;
                case "orange": setBg("#E65100", "#FFB74D", "#F57C00"); break;
                case "brown": setBg("#3E2723", "#A1887F", "#5D4037"); break;
            }
        }

        private void setBg(string d, string l, string p)
        {
            dark = d;
            light = l;
            primary = p;
        }

        public void setColorText(string textTheme)
        {
            // Compared exactly, so "Dark" or any other value changes nothing.
            if (textTheme == "dark")
            {
                textColor = "#000000";
                priceColor = "#B71C1C";
            }
            else if (textTheme == "light")
            {
                textColor = "#FFFFFF";
                priceColor = "#FFD500";
            }
        }

        /// <summary>
        /// The two calls set separate fields, so a valid text theme still applies when the
        /// background name is unknown.
        /// </summary>
        public void getColor(string name, string nameText)
        {
            setColorBg(name);
            setColorText(nameText);
        }

        public string getdark()
        {
            return dark;
        }

        public string getLight()
        {
            return light;
        }

        public string getPrimary()
        {
            return primary;
        }

        public string getTextColor()
        {
            return textColor;
        }

        public string getPriceColor()
        {
            return priceColor;
        }
    }
}
