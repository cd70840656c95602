/*
 * Fixed GUID identifiers for two software types, created once as static readonly values for
 * comparison.
 */
using LorviRix.Base.Extensions;
using System;

namespace LorviRix.Contract
{
    public static class SoftwareTypes
    {
        public static readonly Guid Elm = new Guid("1D79119C-028A-4493-97EE-3D619E28D0EC");
        public static readonly Guid DataInjector = new Guid("4A55B65C-32B0-4469-BD7C-111C1DB562EA");
    }
}
