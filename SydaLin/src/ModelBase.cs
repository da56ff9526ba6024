using System;
using System.Collections.Generic;
using System.Xml.Serialization;



namespace SydaLin
{
    /// <summary>
    /// Note: Inheriting class requires a [serializable] tag but
    /// Inheritance class cannot include custom constructors
    /// </summary>
    [XmlInclude(typeof(CfgIPAccessModel))]
    [XmlInclude(typeof(CfgUDFModel))]
    [XmlInclude(typeof(CfgChargerModel))]
    [XmlInclude(typeof(CfgEthernetModel))]
    [XmlInclude(typeof(CfgWMBusModel))]
    [Serializable]
    public abstract class ModelBase
    {
        /// <summary>
        /// Shared across all models; entries are only added, never removed, so registering twice
        /// stores the instance twice.
        /// </summary>
        public static List<ModelBase> PersistentModels { get; private set; }
        static ModelBase()
        {
            PersistentModels = new List<ModelBase>();
        }
        /// <summary>
        /// Call once per instance that should be kept in the shared persistent list.
        /// </summary>
        public void RegisterPersistence()
        {
            PersistentModels.Add(this);
        }

        public enum DeviceTypeEnum
        {
            SMARTCOM,
            SMARTCOM_PRO,
            SMARTCOM_PRO_ETH,
            SMARTCOM_PRO_VENDING,   //Does NOT have AT command interface
            UNKNOWN
        }

        /// <summary>
        /// Builds the command lines to send for the given device type.
        /// </summary>
        public abstract List<string> ToDevice(DeviceTypeEnum deviceType);
    }
}
