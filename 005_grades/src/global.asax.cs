using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

namespace grades {
    /// <summary>
    /// Global class - This class is called from Global.asax
    /// </summary>
    public class Global : System.Web.HttpApplication {
        private System.ComponentModel.IContainer components;

        public Global() {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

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
