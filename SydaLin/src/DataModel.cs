/*
 * Joins every entry in Models into one AT command list by appending each model's ToDevice output
 * in list order. CompatibilityModel is held separately and is not in Models, so nothing from it is
 * emitted here.
 */
using CommonUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SydaLin
{
    [Serializable]
    public class DataModel : ModelBase
    {
        /// <summary>
        /// All data models inherited from ModelBase
        /// </summary>
        public List<ModelBase> Models { get; set; }

        public CompatibilityModel CompatibilityModel { get; set; }

        public DataModel()
        {
            // Models starts empty, so ToDevice returns an empty list until models are added or a
            // file load replaces this object.
            Models = new List<ModelBase>();
            CompatibilityModel = new CompatibilityModel();            
        }


        /// <summary>
        /// Combines ToDevice methods of all models
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public override List<string> ToDevice(DeviceTypeEnum deviceType)
        {
            List<string> resultList = new List<string>();
            foreach (ModelBase model in Models)
            {
                resultList.AddRange(model.ToDevice(deviceType));
            }
            return resultList;
        }
    }
}
