/*
 * Holds the application's DataModel and moves it between XML files and the device. Saving to a
 * file first replaces the model list with ModelBase.PersistentModels and then serializes the whole
 * DataModel. Reading from a file replaces DataModel with the deserialized copy. Saving to the
 * device asks DataModel for its AT command list, writes each command through a CfgWriter, and
 * counts the replies that CfgCommands.IsError flags. SaveToDevice hands the work to the static
 * OpenAndCloseCom delegate, so that delegate must be set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SydaLin
{
    /// <summary>
    /// Configuration class for the whole application, contains everything needed.
    /// </summary>
    public class Configuration
    {
        public DataModel DataModel { get; private set; }

        /// <summary>
        /// Must be assigned before SaveToDevice is called. It receives the action that performs the
        /// write with a Device.
        /// </summary>
        public static OpenAndCloseCommDelegate OpenAndCloseCom { get; set; }

        public Configuration()
        {
            DataModel = new DataModel();
        }

        public bool SaveToFile(string fileName)
        {
            try 
            { 
                // Overwrites Models with the shared persistent list, so the file holds those
                // models and not whatever an earlier file load left here.
                DataModel.Models = ModelBase.PersistentModels;
                XmlSerializer serializer = new XmlSerializer(typeof(DataModel));
                using (TextWriter writer = new StreamWriter(fileName))
                {
                    serializer.Serialize(writer, DataModel);
                }
            }
            catch (Exception ex) 
            { 
                Logger.LogException(ex);
                return false;
            }
            return true;
        }

        public bool ReadFromFile(string fileName)
        {
            try 
            { 
                XmlSerializer serializer = new XmlSerializer(typeof(DataModel));
                using (TextReader reader = new StreamReader(fileName))
                {
                    // On any failure DataModel keeps its previous value, because the assignment
                    // only runs after Deserialize succeeds.
                    DataModel = (DataModel) serializer.Deserialize(reader);
                }
            }
            catch (Exception ex) 
            { 
                Logger.LogException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the configuration to the device's memory
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="giveFeedback"></param>
        /// <returns></returns>
        public bool SaveToDeviceWithoutOpening(Device dev, ModelBase.DeviceTypeEnum deviceType, Action<float> giveFeedback = null)
        {
                int errorsCount = -1;

                // create configuration writer:
                CfgWriter w = new CfgWriter(dev);
                // initialize error count:
                errorsCount = 0;
                // loop over all commands:
                List<string> cmds = DataModel.ToDevice(deviceType);
                int cmdsCount = cmds.Count;
                int i = 0;
                // Feedback passes i divided by cmdsCount; for example, the third of four commands
                // gives 0.75. It is only called inside the loop, so an empty list never divides by
                // zero.
                foreach (string cmd in cmds)
                {
                    // write command:
                    string res = w.Write(cmd);
                    // check errors:
                    if (SydaLin.CfgCommands.IsError(res))
                    {
                        // error while executing command:
                        Logger.Log("AT command execution failed: \n" + res + "\n");
                        // increate error count:
                        errorsCount++;
                    }
                    // increase index:
                    i++;
                    // give feedback
                    if (giveFeedback != null) giveFeedback((float)i / cmdsCount);
                }
            // True only when no reply was flagged as an error, and an empty command list also
            // gives true.
            return errorsCount == 0;
        }
        public bool SaveToDevice(ModelBase.DeviceTypeEnum deviceType, Action<float> giveFeedback = null)
        {
            bool ret = false;
            OpenAndCloseCom((Device dev) => { 
                ret = SaveToDeviceWithoutOpening(dev, deviceType, giveFeedback);
            });
            // ret stays false unless the delegate actually runs the callback.
            return ret;
        }
    }
}
