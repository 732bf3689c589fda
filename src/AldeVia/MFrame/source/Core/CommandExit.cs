/*
 * Closes the main form stored in its parameters, and returns false without acting when no form was
 * set.
 */
namespace MFrame.Core
{
    public class CommandExit : CommandBase
    {
        public override bool Execute()
        {
            if (MainForm != null)
            {
                MainForm.Close();
                return true;
            }
            else
                return false;
        }
    }
}
