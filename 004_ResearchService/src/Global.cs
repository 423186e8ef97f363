/*
 * Acts as the ASP.NET application class for the research service. Every application and session
 * event handler is empty, so the service runs with the platform's default request and session
 * handling. The constructor only creates the designer's component container.
 */
namespace ResearchService {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web;
    using System.Web.SessionState;

    public class Global : System.Web.HttpApplication {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructor assigns the components container through InitializeComponent, so the
        /// field is no longer null once construction finishes.
        /// </summary>
        public Global() {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// ASP.NET binds these handlers to application and session events by their Application_ and
        /// Session_ name prefixes, so renaming one stops it from being called.
        /// </summary>
        public void Application_Start(Object sender, EventArgs e) {
        }

        public void Session_Start(Object sender, EventArgs e) {
        }

        public void Application_BeginRequest(Object sender, EventArgs e) {
        }

        public void Application_AuthenticateRequest(Object sender, EventArgs e) {
        }

        public void Application_Error(Object sender, EventArgs e) {
        }

        public void Session_End(Object sender, EventArgs e) {
        }

        public void Application_End(Object sender, EventArgs e) {
        }
    }
}
