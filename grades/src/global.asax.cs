/*
 * Gives each request a signed-in user taken from the front web server when ASP.NET has not already
 * authenticated one. Only the AuthenticateRequest handler does any work, and the other application
 * and session handlers are empty. The principal it sets is the identity that Service.bValidUser
 * reads later in the same request.
 */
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

        /// <summary>
        /// The constructor runs InitializeComponent, so the components container exists once the
        /// application object is built.
        /// </summary>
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
            // Behind a front web server that signs the caller in (nginx's basic authentication),
            // its login arrives as REMOTE_USER.
            string login = Request.ServerVariables["REMOTE_USER"];
            // The null test comes first so that Identity is never read from a missing user. A user
            // who is already authenticated is kept. A missing or empty REMOTE_USER leaves the
            // request anonymous. The new principal carries no roles.
            if ((Context.User == null || !Context.User.Identity.IsAuthenticated) && login != null && login.Length > 0)
                Context.User = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity(login, "Basic"), new string[0]);
        }

        public void Application_Error(Object sender, EventArgs e) {
        }

        public void Session_End(Object sender, EventArgs e) {
        }

        public void Application_End(Object sender, EventArgs e) {
        }
    }
}
