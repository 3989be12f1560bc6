using System;

namespace PriroTro
{
    public class UserInputEventArgs : EventArgs
    {
        public UserInputEventArgs(UserInputParameters userInputParameters)
        {
            UserInputParameters = userInputParameters;
        }

        /// <summary>
        /// Carries a dialog's UserInputParameters to UserInputEntered handlers; the value is set
        /// once, at construction.
        /// </summary>
        public UserInputParameters UserInputParameters { get; }
    }
}
