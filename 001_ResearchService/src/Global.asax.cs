/*
 * Hosts the ASP.NET application for the research service. The constructor builds an empty
 * component container, and every application and session event handler does nothing, so requests
 * go straight to the web service class.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

namespace ResearchService {
    public class Global : System.Web.HttpApplication {
        /// <summary>
        /// Created in InitializeComponent and never given any components, so it stays empty for the
        /// life of the application.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Global() {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        public void Application_Start(Object sender, System.EventArgs e) {
        }

        public void Session_Start(Object sender, System.EventArgs e) {
        }

        public void Application_BeginRequest(Object sender, System.EventArgs e) {
        }

        public void Application_AuthenticateRequest(Object sender, System.EventArgs e) {
        }

        public void Application_Error(Object sender, System.EventArgs e) {
        }

        public void Session_End(Object sender, System.EventArgs e) {
        }

        public void Application_End(Object sender, System.EventArgs e) {
        }
    }
}
