using Microsoft.VisualBasic.ApplicationServices;

namespace DabFmSa1.My
{
    /// <summary>
    /// The part of Visual Basic's My namespace that the module uses: Application.Info.DirectoryPath,
    /// the folder of the running program.
    /// </summary>
    internal static class MyProject
    {
        public static readonly ApplicationBase Application = new ApplicationBase();
    }
}
