/*
 * Abstract model base: each instance gets a new Guid when created, plus a code, a caption and an
 * image kept out of XML.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace Prise_de_commande_PRIVIVAN.Model {
    public abstract class ModelBase {
        public readonly Guid Id = Guid.NewGuid();

        public abstract string Code { get; set; }
        public abstract string Caption { get; set; }

        [XmlIgnore]
        public Image Image { get; set; } //holds Image file (not stored in xml...)
    }
}
