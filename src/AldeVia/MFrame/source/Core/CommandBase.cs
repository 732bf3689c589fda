/*
 * Gives commands typed access to the main model and the main form, both kept in the inherited
 * Param dictionary under fixed keys so they travel with the rest of the command's parameters.
 */
using System.Windows.Forms;
using Chris.Util;

namespace MFrame.Core
{
    public class CommandBase :CommandBasic
    {
        private const string keyMainModel = "MainModel";
        private const string keyMainForm = "MainForm";

        public virtual MainModel MainModel
        {
            get
            {
                // Yields null when the key is missing or holds a value of another type, instead of
                // throwing.
                return Param.ContainsKey(keyMainModel) ? Param[keyMainModel] as MainModel : null;
            }
            set
            {
                Param[keyMainModel] = value;
            }
        }

        public virtual Form MainForm
        {
            get
            {
                return Param.ContainsKey(keyMainForm) ? Param[keyMainForm] as Form : null;
            }
            set
            {
                Param[keyMainForm] = value;
            }
        }
    }
}
