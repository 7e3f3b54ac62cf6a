/*
 * Stores a KPI as an id, name and string value together with start and stop timestamps and an
 * elapsed count. The constructor and Init set the same defaults, so a reused instance can be
 * cleared with Init.
 */
using System;

namespace ElraVan.WorkflowEngine.Database.WorkflowProcesses
{
	public class KPI
	{
        private string      sId          = null;
        private string      sName        = null;
        private string      sValue       = null;
        /// <summary>
        /// Both timestamps default to DateTime.MinValue, so an unset Start or Stop can be detected
        /// by comparing it with that value.
        /// </summary>
        private DateTime    dtStart      = new DateTime();
        private DateTime    dtStop       = new DateTime();
        private Int32       iElapsed     = 0;

        public KPI()
        {
            Init();
        }
        public void Init ()
        {
            sId             = null;
            sName           = null;
            sValue          = null;
            dtStart         = new DateTime();
            dtStop          = new DateTime();
            iElapsed        = 0;
        }
        public string Id
        {
            get { return sId;} 
            set { sId = value;}    
        }
        public string Name
        {
            get { return sName;}
            set { sName = value;}
        }
        public string Value
        {
            get { return sValue;}
            set { sValue = value;}
        }
        public DateTime Start
        {
            get { return dtStart;}
            set { dtStart = value;}
        }

        public DateTime Stop
        {
            get { return dtStop; }
            set { dtStop = value; }
        }

        /// <summary>
        /// Elapsed is stored on its own, and nothing here computes it from Start and Stop. A caller
        /// that changes either timestamp must also set Elapsed if the values are to agree.
        /// </summary>
        public Int32 Elapsed
        {
            get {return iElapsed;}
            set {iElapsed = value;}
        }

	}
}
