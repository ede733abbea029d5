// The obfuscator's runtime helpers that the designers call: its start-up hook and its
// metadata-token lookup for the types whose resources the designers load.
using System;
using System.Collections.Generic;

namespace Bootstrap
{
    internal static class Bootstrapper
    {
        public static void Initialize()
        {
        }
    }
}

namespace ModuleResolution
{
    internal static class TokenResolver
    {
        private static readonly Dictionary<int, Type> Types = new Dictionary<int, Type>
        {
            { 33554489, typeof(App.Dialogs.MessageDialog) },
        };

        public static RuntimeTypeHandle GetTypeHandleFromToken(int token) => Types[token].TypeHandle;
    }
}
