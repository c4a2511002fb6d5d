// Stands in for Easychart.Finance's FormulaSpace and FormulaProgram: the formula source file (.fml)
// model, nested namespaces holding programs, read from its XML form.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Easychart.Finance
{
    public class FormulaSpace
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlArrayItem("FormulaSpace")]
        public List<FormulaSpace> Namespaces { get; set; } = new List<FormulaSpace>();

        [XmlArrayItem("FormulaProgram")]
        public List<FormulaProgram> Programs { get; set; } = new List<FormulaProgram>();

        /// <summary>
        /// Reads a formula file: &lt;FormulaSpace Name=".."&gt;&lt;Namespaces&gt;..&lt;Programs&gt;&lt;FormulaProgram Name=".." FullName=".."/&gt;.
        /// </summary>
        public static FormulaSpace Read(string fileName)
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                return (FormulaSpace)new XmlSerializer(typeof(FormulaSpace)).Deserialize(fs);
            }
        }
    }

    public class FormulaProgram
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string FullName { get; set; }
    }
}
