/*
 * Holds a collection of ConfigurationElement objects and combines their separate communication
 * results into one. Each element added to Elements is rewired to this component's Item_Completed,
 * which raises CommunicationCompleted once no element is left with an Unknown result.
 * RequestResult reduces the element results to Success or InnerCommandFailed. The component is
 * loaded from and saved to an XML file through the XmlLoadSave base.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;

namespace RALLARIO.SDK
{
    public class ConfigurationComponent : XmlLoadSave, ICommunicationCompleted
    {
        public event ICommunicationCompletedEventHandler CommunicationCompleted;

        #region Propertoes ------------------------------------------------------

        /// <summary>
        /// Custom informations.
        /// </summary>
        public Object Tag { get; set; } = null;

        /// <summary>
        /// Returns InnerCommandFailed at the first element whose result is neither Success nor
        /// BypassedLowFwVersion, so an Unknown result also counts as failed. An empty collection
        /// gives Success. Each result checked is also written to the console.
        /// </summary>
        [Browsable(false)]
        public RequestResult RequestResult
        {
            get
            {
                foreach (ConfigurationElement item in Elements)
                {
                    Console.WriteLine(item.RequestResult);
                    // If something failed comprise the whole request with the failed result.
                    if (item.RequestResult != RequestResult.Success && item.RequestResult != RequestResult.BypassedLowFwVersion)
                        return RequestResult.InnerCommandFailed;
                }

                return RequestResult.Success;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Firmware version of device to be recognized
        /// </summary>
        /// <returns>
        /// FirmwareVersion.MaxValue(default value)
        /// </returns>
        public FirmwareVersion CompatibilityFirmwareVersion { get; internal set; } = FirmwareVersion.MaxValue;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ConfigurationComponent()
        {
            Elements = new ApsCollection<ConfigurationElement>();
            // Hooking BeforeItemAdded here wires every element added to Elements to this
            // component.
            Elements.BeforeItemAdded += _elements_BeforeItemAdded;
        }

        public ConfigurationComponent(FirmwareVersion compatibilityFirmwareVersion) : this()
        {
            // A null argument keeps the default FirmwareVersion.MaxValue.
            if (compatibilityFirmwareVersion != null)
            {
                this.CompatibilityFirmwareVersion = compatibilityFirmwareVersion;
            }
        }

        /// <summary>
        /// Moves an element's completion notice from its previous owner to this component.
        /// Unsubscribing first prevents a duplicate handler when the same element is added again to
        /// the same component.
        /// </summary>
        private void _elements_BeforeItemAdded(Object sender, ApsEventArgsCancel<ConfigurationElement> e)
        {
            if (e.Item.AssignedTo != null)
            {
                e.Item.CommunicationCompleted -= e.Item.AssignedTo.Item_Completed;
            }

            e.Item.CommunicationCompleted += Item_Completed;
            e.Item.AssignedTo = this;
        }

        /// <summary>
        /// Returns while any element still has an Unknown result. For example, with three elements
        /// the first two completions raise nothing and the third raises CommunicationCompleted.
        /// Later completions raise it again, with the element's sender passed through.
        /// </summary>
        private void Item_Completed(Object sender, ICommunicationCompleted completed)
        {
            foreach (ConfigurationElement item in Elements)
                if (item.RequestResult == RequestResult.Unknown)
                    return;

            CommunicationCompleted?.Invoke(sender, this);
        }

        /// <summary>
        /// Requests go out per element, each answered through its own SetResponse; a result for the
        /// whole component is recorded on every element.
        /// </summary>
        public void SetResponse(ApsDevice device, CommandData data, RequestResult result)
        {
            // The data argument is not forwarded; each element receives null.
            foreach (ConfigurationElement item in Elements)
                item.SetResponse(device, null, result);
        }

        #endregion

        #region Elements

        [XmlSerializable()]
        [Browsable(false)]
        public ApsCollection<ConfigurationElement> Elements { get; } = null;

        #endregion 

        #region Load, Save Methods
        /* ------------------------------------------------------ */

        public void Load(String path)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // loaded.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(path);
                LoadFromXml(xmlDocument.DocumentElement);
            }
            catch
            {
                throw;
            }
        }

        public void Save(String path)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // SaveToXml supplies the single root element.
                xmlDocument.AppendChild(SaveToXml(xmlDocument));
                xmlDocument.Save(path);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region ToString() Methods

        public override String ToString()
        {
            String result = this.GetType().Name;

            foreach (ConfigurationElement item in this.Elements)
                result += "\r\n" + item.ToString();

            return result;
        }

        #endregion

        #region Elements Commands

        /// <summary>
        /// Builds one command list per element, in collection order, so list i belongs to the i-th
        /// element; an empty collection gives an empty result.
        /// </summary>
        public List<List<Byte>> GetWriteCommandData()
        {
            List<List<Byte>> result = new List<List<Byte>>();
            foreach (ConfigurationElement element in Elements)
            {
                result.Add(element.GetWriteCommandData());
            }
            return result;
        }

        public List<List<Byte>> GetReadCommandData()
        {
            List<List<Byte>> result = new List<List<Byte>>();
            foreach (ConfigurationElement element in Elements)
            {
                result.Add(element.GetReadCommandData());
            }
            return result;
        }
        #endregion
    }
}
