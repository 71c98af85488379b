using System;
using System.Collections.Generic;
using DalmeVik.Config.Xml;

namespace DalmeVik.Config.Schemas {
    /// <summary>
    /// Holds, for each schema enum type, the XML name of every member, as XmlSerializer writes it.
    /// </summary>
    public class SchemaEnumInfo {
        private Dictionary<Type, Dictionary<Enum, string>> _EnumNames = new Dictionary<Type, Dictionary<Enum, string>>();

        public SchemaEnumInfo(Type[] enumTypes) {
            foreach (Type enumType in enumTypes) {
                Dictionary<Enum, string> names = new Dictionary<Enum, string>();
                foreach (Enum value in Enum.GetValues(enumType)) {
                    names.Add(value, ConfigSerializer.GetXmlEnumAttributeName(value));
                }
                this._EnumNames.Add(enumType, names);
            }
        }

        /// <summary>
        /// Returns the lookup from a member of the enum type to its XML name.
        /// </summary>
        public Dictionary<Enum, string> GetEnumNameInfo(Type enumType) {
            return this._EnumNames[enumType];
        }
    }
}
