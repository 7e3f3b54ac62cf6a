/*
 * Holds one activity record of a workflow process as a mutable set of fields behind plain get/set
 * properties with no validation. The constructor calls Init, and Init can be called again to
 * return a reused instance to the same defaults a new one has. Reads and writes go straight to the
 * backing fields, so whatever a caller assigns, including null or a negative count, comes back
 * unchanged.
 */
using System;

namespace ElraVan.WorkflowEngine.Database.WorkflowProcesses
{
	public class Activity
	{
        /// <summary>
        /// Numeric fields start at zero. ProcessName and ActivityId start as null, while every
        /// other string starts empty, so code that reads those two must handle null.
        /// </summary>
        private long        lProcessId          = 0;
        private string      sProcessName        = null;
        private string      sActivityId         = null;
        private string      sType               = string.Empty;
        private string      sDescription        = string.Empty;
        private string      sReferenceActivity  = string.Empty;
        private string      sName               = string.Empty;
        private string      sStatus             = string.Empty;
        private string      sOwner              = string.Empty;
        private string      sCatchType          = string.Empty;
        private long        lNrExecuted         = 0;
        private string      sGrants             = string.Empty;
        private string      sBehaviour          = string.Empty;
        private string      sLog                = string.Empty;
        private string      sLogs               = string.Empty;
        private string      sReports            = string.Empty;

        public Activity()
        {
            Init();
        }
        /// <summary>
        /// Resets every field to the same value as its declaration. A field added to the class
        /// needs a matching line here, or a reused instance will keep its old value after Init.
        /// </summary>
        public void Init ()
        {
            lProcessId          = 0;
            // These two are reset to null rather than empty, so after Init a check against
            // string.Empty will not match them.
            sProcessName        = null;
            sActivityId         = null;
            sType               = string.Empty;
            sDescription        = string.Empty;
            sReferenceActivity  = string.Empty;
            sName               = string.Empty; 
            sStatus             = string.Empty;
            sOwner              = string.Empty; 
            sCatchType          = string.Empty; 
            // The execution count goes back to zero on reset. Nothing in this class increments it,
            // so any counting happens in callers through the NrExecuted setter.
            lNrExecuted         = 0; 
            sGrants             = string.Empty;
            sBehaviour          = string.Empty;
            sLog                = string.Empty;
            sLogs               = string.Empty;
            sReports            = string.Empty;
        }
        public long ProcessId                        
        {
            get { return lProcessId;} 
            set { lProcessId = value;}    
        }       
        public string ProcessName                        
        {
            get { return sProcessName;} 
            set { sProcessName = value;}    
        }       
        public string ActivityId                        
        {

            get { return sActivityId;} 
            set { sActivityId = value;}    
        }       
        public string Type                     
        {
            get { return sType;} 
            set { sType = value;}    
        }       
        public string Description                     
        {
            get { return sDescription;} 
            set { sDescription = value;}    
        }     
        public string ReferenceActivity                     
        {
            get { return sReferenceActivity;} 
            set { sReferenceActivity = value;}    
        }
        public string Name                          
        {
            get { return sName;} 
            set { sName = value;}    
        }
        public string Status                        
        {
            get { return sStatus;} 
            set { sStatus = value;}    
        }
        public string Owner                         
        {
            get { return sOwner;} 
            set { sOwner = value;}    
        }
        public string CatchType                     
        {
            get { return sCatchType;} 
            set { sCatchType = value;}    
        }
        /// <summary>
        /// The setter accepts any long, including negative values, and stores it as given.
        /// </summary>
        public long NrExecuted                      
        {
            get { return lNrExecuted;} 
            set { lNrExecuted = value;}    
        }
        public string Grants                        
        {
            get { return sGrants;} 
            set { sGrants = value;}    
        }
        public string Behaviour                        
        {
            get { return sBehaviour;} 
            set { sBehaviour = value;}    
        }
        /// <summary>
        /// Log and Logs have separate backing fields, so writing one leaves the other unchanged.
        /// </summary>
        public string Log                        
        {
            get { return sLog;} 
            set { sLog = value;}    
        }
        public string Logs                        
        {
            get { return sLogs;} 
            set { sLogs = value;}    
        }
        public string Reports                        
        {
            get { return sReports;} 
            set { sReports = value;}    
        }
    }
}
