/*
 * Holds one drawing entry of a .wdp project: name, section, subsection, path and three description
 * slots. A bottom-up parser feeds AddDescription, so each value is pushed to the front and the
 * fourth slot is dropped. This leaves the file's first three descriptions in order.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    class AutoCadProjectDrawing
    {
        /// <summary>
        /// The list always holds three entries, since AddDescription inserts one and removes one.
        /// Trace: file lines D1 to D4 arrive as D4, D3, D2, D1 and end as [D1, D2, D3], so D4 is
        /// lost.
        /// </summary>
        private readonly List<string> fDescriptions = new List<string> { string.Empty, string.Empty, string.Empty };

        internal void AddDescription(string description)
        {
            fDescriptions.Insert(0, description);
            fDescriptions.RemoveAt(3);
        }

        internal string DrawingName { get; set; }
        internal string Section { get; set; }
        internal string SubSection { get; set; }
        internal string Path { get; set; }

        internal string Description1
        {
            get
            {
                if (fDescriptions.Count < 1)
                {
                    return null;
                }
                return fDescriptions[0];
            }

            set
            {
                if (fDescriptions.Count >= 1)
                    fDescriptions[0] = value;
            }
        }

        internal string Description2
        {
            get
            {
                if (fDescriptions.Count < 2)
                {
                    return null;
                }
                return fDescriptions[1];
            }

            set
            {
                if (fDescriptions.Count >= 2)
                    fDescriptions[1] = value;
            }
        }

        internal string Description3
        {
            get
            {
                if (fDescriptions.Count < 3)
                {
                    return null;
                }
                return fDescriptions[2];
            }

            set
            {
                if (fDescriptions.Count >= 3)
                    fDescriptions[2] = value;
            }
        }
    }
}
