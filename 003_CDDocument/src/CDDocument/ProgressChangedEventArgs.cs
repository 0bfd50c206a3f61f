using System;

namespace CDDocument
{
    /// <summary>
    /// Carries the label and the current value that SetProgress posts to the UI thread.
    /// </summary>
    public class ProgressChangedEventArgs : System.EventArgs
    {
        string message;
        int percentage;
        public ProgressChangedEventArgs(string message, int percentage)
        {
            Message = message;
            Percentage = percentage;
        }

        public string Message
        {
            get { return message; }
            set { this.message = value; }
        }

        public int Percentage
        {
            get { return percentage; }
            set { this.percentage = value; }
        }
    }
}
