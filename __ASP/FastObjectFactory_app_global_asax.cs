namespace __ASP {
    internal class FastObjectFactory_app_global_asax {
        
        /// <summary>
        /// The private constructor keeps other types from creating instances.
        /// </summary>
        private FastObjectFactory_app_global_asax() {
        }

        /// <summary>
        /// Builds a new ASP.global_asax on each call and returns it as object.
        /// </summary>
        private static object Create_ASP_global_asax() {
            return new ASP.global_asax();
        }
    }
}
