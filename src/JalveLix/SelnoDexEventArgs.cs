/*
 * Event data for help center analytics, with the screen, element and value names normalized
 * through ApplyEventFormatting.
 */
using System;

namespace JalveLix
{
    public class SelnoDexEventArgs : EventArgs
    {
        private const string OpenValue = "open";
        private const string CloseValue = "close";

        public SelnoDexEventArgs(string element, SelnoDexEventType type)
        {
            // "Support Center" becomes "support_center", and an element such as "Main" becomes
            // "main".
            Screen = "Support Center".ApplyEventFormatting();
            Element = element.ApplyEventFormatting();

            // Open, ToggleOn and Interaction map to "open", and Close and ToggleOff map to
            // "close"; any other type leaves Value null.
            switch (type)
            {
                case SelnoDexEventType.SelnoDexOpen:
                    Value = OpenValue;
                    break;

                case SelnoDexEventType.SelnoDexClose:
                    Value = CloseValue;
                    break;

                case SelnoDexEventType.ToggleOn:
                    Value = OpenValue;
                    break;

                case SelnoDexEventType.ToggleOff:
                    Value = CloseValue;
                    break;

                case SelnoDexEventType.Interaction:
                    Value = OpenValue;
                    break;
            }

            // Type keeps the raw enum so listeners can tell apart events that share a value.
            Type = type;
        }

        public string Screen { get; set; }

        public string Element { get; set; }

        public string Value { get; set; }

        public SelnoDexEventType Type { get; set; }

        public override string ToString()
        {
            return string.Format("Screen: {0} - Element: {1} - Value: {2} - Type: {3}", Screen, Element, Value, Type);
        }
    }
}
