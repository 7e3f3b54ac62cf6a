using System.Configuration;

namespace ElraVan.WorkflowEngine.Scheduler.Settings
{
    /// <summary>
    /// Provides access to the listener section of the scheduler App.config setting
    /// </summary>
    public class ListenerSection : ConfigurationSection
    {
        /// <summary>
        /// Gets or sets the workflow engine database connection string.
        /// </summary>
        /// <value>The workflow engine database connection string.</value>
        [ConfigurationProperty("connectionString", IsRequired = true)]
        public string ConnectionString
        {
            get
            {
                return ((string)(this["connectionString"]));
            }
            set
            {
                this["connectionString"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the polling seconds to listener.
        /// </summary>
        /// <value>The polling seconds.</value>
        [ConfigurationProperty("pollingSeconds", IsRequired = true)]
        public short PollingSeconds
        {
            get
            {
                // The stored value is unboxed straight to short, so the configured attribute must
                // convert to a short or this cast throws.
                return ((short)(this["pollingSeconds"]));
            }
            set
            {
                this["pollingSeconds"] = value;
            }
        }
    }
}
