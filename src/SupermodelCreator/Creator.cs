/*
 * Checks the solution name, then copies every file under the Template folder beside the assembly
 * into a folder of that name in the chosen location. In each relative path and in each file's
 * text, the name takes the place of the marker word. Failures throw CreatorException.
 */
namespace SupermodelPlugin.SupermodelCreator
{
    using System.IO;
    using SupermodelPlugin.UI;

    /// <summary>Builds a new solution folder from the template beside the plug-in's dll.</summary>
    public static class Creator
    {
        /// <summary>The word that the solution name replaces in the template's file names and contents.</summary>
        private const string Marker = "SolutionTemplate";

        public static void CreateSupermodelShell(SolutionParametersForm parameters)
        {
            string name = parameters.SolutionName;
            // Path separators are among the rejected characters, so "a/b" fails here before
            // anything is written.
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new CreatorException(string.Format("'{0}' is not a valid solution name.", name));
            }

            string template = Path.Combine(Path.GetDirectoryName(typeof(Creator).Assembly.Location), "Template");
            if (!Directory.Exists(template))
            {
                throw new CreatorException(string.Format("Solution template '{0}' not found.", template));
            }

            string target = Path.Combine(parameters.SolutionLocation, name);
            foreach (string file in Directory.GetFiles(template, "*", SearchOption.AllDirectories))
            {
                // Dropping the template path and its separator leaves the relative path, so
                // "SolutionTemplate.sln" becomes "Shop.sln" for the name Shop.
                string copy = Path.Combine(target, file.Substring(template.Length + 1).Replace(Marker, name));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.WriteAllText(copy, File.ReadAllText(file).Replace(Marker, name));
            }
        }
    }
}
