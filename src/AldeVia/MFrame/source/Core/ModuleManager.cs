/*
 * Holds Module objects, which key themselves by name, and adds nothing to KeyStringManager.
 */
namespace MFrame.Core
{
    public class ModuleManager : Chris.Util.KeyStringManager<Module>
    {
    }
}
