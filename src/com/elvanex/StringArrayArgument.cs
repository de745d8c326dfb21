using System.Windows.Forms;
using System.Data.OleDb;

namespace com.elvanex
{
	/// <summary>
	/// represents any argument that is an array of strings paased as a command argument
	/// </summary>
	public class StringArrayArgument : ICommandArgument
	{
        protected string[] args;

		public StringArrayArgument(string[] ss)
		{
			// Keeps the caller's array itself, not a copy, so later edits to it show through
			// Argument; null is accepted.
			this.args = ss;
		}

        /// <summary>
        /// the argument list - intended to be used for matrix names
        /// </summary>
        public string[] Argument {
            get {
                return args;
            }
            set {
                args = value;
            }
        }

	}
}
