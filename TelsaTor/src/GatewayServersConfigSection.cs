/*
 * Reads a custom configuration section into typed objects. The section holds a "Servers"
 * collection, and each entry in it is a server element with string attributes. The configuration
 * framework calls CreateNewElement to build each entry as it parses, and calls GetElementKey to
 * index entries by their name.
 */
using System;
using System.Configuration;

namespace TelsaTor
{
    public class GatewayServersConfigSection : ConfigurationSection
    {
        [ConfigurationProperty("Servers")]
        public ServersCollection ServerItems
        {
            get
            {
                // The attribute above maps the "Servers" child element, and the base indexer's
                // value is cast to the collection type.
                return (ServersCollection)base["Servers"];
            }
        }
    }

    [ConfigurationCollection(typeof(ServerElement))]
    public class ServersCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ServerElement();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            // Name is the key attribute and is required, so it identifies each entry within the
            // collection.
            return ((ServerElement)element).name;
        }

        public ServerElement this[int idx]
        {
            get
            {
                return (ServerElement)BaseGet(idx);
            }
        }
        /// <summary>
        /// The new keyword hides the base method so that code can add entries through the protected
        /// BaseAdd.
        /// </summary>
        public new void Add(ConfigurationElement element)
        {
            base.BaseAdd(element);
        }

        public new void Clear()
        {
            base.BaseClear();
        }

    }

    public class ServerElement : ConfigurationElement
    {
        [ConfigurationProperty("name", DefaultValue = "", IsKey = true, IsRequired = true)]
        public string name
        {
            get { return ((string)(base["name"])); }
            set { base["name"] = value; }
        }

        [ConfigurationProperty("connectionString", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string connectionString
        {
            get { return ((string)(base["connectionString"])); }
            set { base["connectionString"] = value; }
        }

        [ConfigurationProperty("folder", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string folder
        {
            get { return ((string)(base["folder"])); }
            set { base["folder"] = value; }
        }

        [ConfigurationProperty("client", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string client
        {
            get { return ((string)(base["client"])); }
            set { base["client"] = value; }
        }

        [ConfigurationProperty("autostart", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string autostart
        {
            get { return ((string)(base["autostart"])); }
            set { base["autostart"] = value; }
        }

        /// <summary>
        /// StatusCheck defaults to "0" when omitted, while the other attributes default to an empty
        /// string. Every value is kept as a string, so callers must parse it themselves.
        /// </summary>
        [ConfigurationProperty("StatusCheck", DefaultValue = "0", IsKey = false, IsRequired = false)]
        public string StatusCheck
        {
            get { return ((string)(base["StatusCheck"])); }
            set { base["StatusCheck"] = value; }
        }


    }

}
