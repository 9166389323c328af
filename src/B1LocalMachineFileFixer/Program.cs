/*
 * Replaces the value of the LicenseServer leaf in the XML file named by the first argument with
 * the second argument, after saving a timestamped copy beside it. With a wrong argument count, or
 * no such leaf or value element, the file is left unchanged.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace B1LocalMachineFileFixer
{
    class Program
    {
        static void Main(string[] args)
        {
            if(args.Length != 2)
            {
                return;
            }

            string fileToFix = args[0];

            // The copy is made before the leaf is searched for, so a backup exists even when
            // nothing is later changed.
            File.Copy(fileToFix, Path.Combine(Path.GetDirectoryName(fileToFix), string.Format("b1-local-machine_ElderixBackup{0}.xml", DateTime.Now.ToString("yyyyMMdd_HHmmss"))));

            string serverToReplaceWith = args[1];

            XElement doc = XElement.Load(fileToFix);

            var leaves = doc.Descendants().Where(x => x.Name == "leaf" && x.HasAttributes).ToList();

            // Only the first leaf whose name attribute is LicenseServer is changed; any later
            // matches stay as they are.
            XElement descendent = leaves.FirstOrDefault(x => x.Attributes().Any(y => y.Name == "name" && y.Value == "LicenseServer"));

            if(descendent == null)
            {
                return;
            }

            XElement value = descendent.Element("value");

            if(value == null)
            {
                return;
            }

            value.Value = serverToReplaceWith;

            doc.Save(fileToFix);
        }
    }
}
