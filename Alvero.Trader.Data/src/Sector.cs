/*
 * Represents a sector with a name, description, code and an optional parent, so sectors form a
 * chain upward. Clone copies the fields but shares the parent object. Write saves the sector and
 * then its parents recursively, each parent preceded by a flag, and Read rebuilds the chain as new
 * objects.
 */
using System.IO;

namespace Alvero.Trader.Data
{
    public class Sector
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string code;

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        private Sector parentSector;

        public Sector ParentSector
        {
            get { return parentSector; }
            set { parentSector = value; }
        }

        public Sector Clone()
        {
            Sector sector = new Sector();
            sector.code = this.code;
            sector.description = this.description;
            sector.name = this.name;
            // The parent is shared, not copied, so changes to that parent object are seen through
            // both the clone and the original.
            sector.parentSector = this.parentSector;

            return sector;
        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(name);
            bw.Write(description);
            bw.Write(code);

            // A bool flag tells Read whether a parent follows. The chain is written from this
            // sector up to its root, and every name, description and code on it must be non-null
            // for BinaryWriter.
            if (parentSector != null)
            {
                bw.Write(true);
                parentSector.Write(bw);
            }
            else
            {
                bw.Write(false);
            }
        }

        public void Read(BinaryReader br)
        {
            name = br.ReadString();
            description = br.ReadString();
            code = br.ReadString();
            bool hasParentSector = br.ReadBoolean();
            // When the flag is false the existing parentSector is left as it was. Each parent read
            // becomes a new Sector, so sectors that shared a parent before saving get separate
            // copies after loading.
            if (hasParentSector)
            {
                Sector parentSector = new Sector();
                parentSector.Read(br);
                this.parentSector = parentSector;
            }
        }
    }

}
