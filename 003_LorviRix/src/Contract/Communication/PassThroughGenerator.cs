/*
 * Builds a public class at run time with Reflection.Emit that derives from ProxyBase<TService> and
 * implements the interface TService by passing each call to the object returned by the base's
 * Service property. Generate gets one cached generator per TService under a lock. That generator's
 * constructor emits a dynamic assembly holding the class: it copies every instance constructor of
 * the base and adds a forwarding method for each public method of TService and of its inherited
 * interfaces except IDisposable. Instantiate then creates objects of that class through Activator.
 */
using LorviRix.Base.Extensions;

namespace LorviRix.Contract.Communication
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;

    using log4net;

    /// <summary>
    /// PassThroughGenerator generates a type deriving from ProxyBase&lt;TService&gt; that implements TService by
    /// forwarding every public method to the proxy's Service.
    /// </summary>
    public class PassThroughGenerator
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// One generator per service type, shared across threads, so the emitted class exists once
        /// per TService for the process.
        /// </summary>
        private static readonly IDictionary<Type, PassThroughGenerator> ClassGenerators =
            new Dictionary<Type, PassThroughGenerator>();

        #region Public Interface

        protected PassThroughGenerator()
        {
        }

        private static PassThroughClassGenerator<TService> GeneratorFor<TService>()
        {
            Type t = typeof(TService);
            // Check, construction and read all happen under one lock, so two threads asking for a
            // new TService cannot both emit an assembly. If the generator's constructor throws,
            // nothing is added and the next call tries again.
            lock (ClassGenerators)
            {
                if (!ClassGenerators.ContainsKey(t))
                {
                    ClassGenerators.Add(
                        key: t,
                        value: new PassThroughClassGenerator<TService>());
                }

                // The cast always holds, because this method is the only place entries are added
                // and it keys each PassThroughClassGenerator<TService> by typeof(TService).
                return (PassThroughClassGenerator<TService>)ClassGenerators[t];
            }
        }

        /// <summary>
        /// Each call returns a new proxy object; only the generated type is shared.
        /// </summary>
        public static ProxyBase<TService> Generate<TService>(string name, string urlSuffix)
        {
            var generator = GeneratorFor<TService>();
            return generator.Instantiate(name, urlSuffix);
        }
        #endregion
    }

    internal class PassThroughClassGenerator<TService> : PassThroughGenerator
    {
        private static readonly Type ServiceType = typeof
                                                       (TService);

        private static readonly Type ProxyBaseType = typeof
                                                         (ProxyBase<TService>);

        private static readonly Lazy<string> ConcretePassThroughTypeNameLazy =
            new Lazy<string>(() =>
            {
                var dirtyName = typeof(TService).Name;
                return dirtyName.StartsWith("I") ? dirtyName.Substring(1) : dirtyName;
            });

        private static string ConcretePassThroughTypeName => ConcretePassThroughTypeNameLazy.Value;

        private readonly Type _concretePassThroughType;

        // Whether to save the on-the-fly generated assemblies to disk.
        // Only useful for debugging.
        public bool SaveAssemblies = false;

        /// <summary>
        /// Getter of the base's Service property, looked up once per generator and called by every
        /// emitted method to reach the object calls are forwarded to; NonPublic lets a protected
        /// property be found too.
        /// </summary>
        private readonly MethodInfo _servicePropertyGetter = ProxyBaseType.GetProperty(
                "Service",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetMethod;

        #region Public Interface

        internal PassThroughClassGenerator()
        {
            try
            {
                // The assembly name includes the class name, so each TService gets its own dynamic
                // assembly.
                var assemblyName = new AssemblyName($"Pelbenor.ConcretePassThrough.{ConcretePassThroughTypeName}");
                var assembly = GenerateAssembly(assemblyName, SaveAssemblies);
                // The class is found again by name; First throws if no type of that name is in the
                // assembly.
                _concretePassThroughType = assembly.GetTypes().First(t => t.Name == ConcretePassThroughTypeName);
            }
            catch (Exception ex)
            {
                // Failures are logged as fatal and rethrown to the caller of Generate.
                Log.FatalFormat("Error generating pass through. {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// Activator looks for a public constructor taking (string, string) among those copied from
        /// the base; if there is none it throws MissingMethodException.
        /// </summary>
        internal ProxyBase<TService> Instantiate(string name, string urlSuffix)
        {
            return (ProxyBase<TService>)Activator.CreateInstance(
                                            _concretePassThroughType,
                                            name,
                                            urlSuffix);
        }
        #endregion

        #region Private Methods

        private Assembly GenerateAssembly(AssemblyName assemblyName, bool save)
        {
            if (!save)
            {
                // This assembly is dynamic and never touches the disk.
                var dynamicAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(
                    assemblyName,
                    AssemblyBuilderAccess.Run);

                var dynamicModule = dynamicAssembly.DefineDynamicModule(assemblyName.Name);

                CreateConcretePassThroughType(dynamicModule); // Saves the type in the assembly

                dynamicModule.CreateGlobalFunctions(); // This also "fixes" the dynamic assembly.

                return dynamicAssembly;
            }
            else
            {
                // In this branch the module gets a .dll file name, the assembly is saved under it
                // and then loaded again by assembly name.
                var outputName = assemblyName.Name + ".dll";

                var dynamicAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(
                    assemblyName,
                    AssemblyBuilderAccess.Run);

                var dynamicModule = dynamicAssembly.DefineDynamicModule(assemblyName.Name, outputName);

                CreateConcretePassThroughType(dynamicModule); // Saves the type in the assembly

                dynamicModule.CreateGlobalFunctions(); // This also "fixes" the dynamic assembly.

                Log.InfoFormat("Saving generated assembly to {0}", outputName);
                dynamicAssembly.Save(outputName);

                // Not meant to be a dynamic assembly...
                return Assembly.Load(assemblyName);
            }
        }

        /// <summary>
        /// Declares a public class deriving from ProxyBase&lt;TService&gt; and implementing
        /// TService. Constructors and methods must be added before CreateType bakes the type. The
        /// Type that CreateType returns is not kept, because the generator's constructor finds the
        /// class again by name.
        /// </summary>
        private void CreateConcretePassThroughType(ModuleBuilder moduleBuilder)
        {
            var typeBuilder = moduleBuilder.DefineType(
                ConcretePassThroughTypeName,
                TypeAttributes.Public | TypeAttributes.BeforeFieldInit,
                ProxyBaseType);

            typeBuilder.AddInterfaceImplementation(typeof(TService));

            CreateConstructor(typeBuilder);

            PopulatePassThroughMethods(typeBuilder);

            typeBuilder.CreateType();
        }

        
        /// <summary>
        /// GetInterfaces on an interface returns every interface it inherits, directly or not, so
        /// the whole hierarchy gets forwarding methods; for IDisposable no forwarding body is
        /// emitted.
        /// </summary>
        private void PopulatePassThroughMethods(TypeBuilder typeBuilder)
        {
            PopulatePassThroughMethodFor(typeBuilder, ServiceType);
            var baseTypes = ServiceType.GetInterfaces();
            foreach (var serviceInterface in baseTypes)
            {
                if (serviceInterface != typeof(IDisposable))
                {
                    PopulatePassThroughMethodFor(typeBuilder, serviceInterface);
                }
            }
        }

        private void PopulatePassThroughMethodFor(TypeBuilder typeBuilder, Type t)
        {
            var methodInfos =
                t.GetMethods(BindingFlags.Instance | BindingFlags.Public);

            foreach (var methodInfo in methodInfos)
            {
                // Takes the interface method's attributes, clears Abstract and the access bits,
                // and sets Public while keeping flags such as Virtual. The result is a concrete
                // public method with the same name and signature, which the runtime maps to the
                // interface method.
                var attr = methodInfo.Attributes & ~(MethodAttributes.Abstract | MethodAttributes.MemberAccessMask) | MethodAttributes.Public;


                var paramTypes = methodInfo.GetParameters().Select(p => p.ParameterType).ToArray();

                var reqModifiers = methodInfo.GetParameters().Select(p => p.GetRequiredCustomModifiers()).ToArray();
                var optModifiers = methodInfo.GetParameters().Select(p => p.GetOptionalCustomModifiers()).ToArray();

                // Parameter types and their required and optional custom modifiers are copied so
                // the signature matches exactly; the two nulls give the return type no modifiers.
                var methodBuilder = typeBuilder.DefineMethod(
                    methodInfo.Name,
                    attr,
                    methodInfo.CallingConvention,
                    methodInfo.ReturnType,
                    null,
                    null,
                    paramTypes,
                    reqModifiers,
                    optModifiers);


                // For int Find(string a, int b) the body is: ldarg.0, call get_Service, ldarg.1,
                // ldarg.2, call Find on the service, ret. Whatever the forwarded call leaves on
                // the stack is returned, and nothing is left for a void method.
                var m = methodBuilder.GetILGenerator();
                m.Emit(OpCodes.Ldarg_0); // Load 'this' reference
                m.Emit(OpCodes.Call, _servicePropertyGetter); 

                // Load all the arguments
                var parameters = methodInfo.GetParameters();
                // Starts at argument 1 because argument 0 is 'this', loading one argument per
                // parameter.
                m.EmitLoadArgumentOpCodes(1, parameters.Count());

                // Virtual Call
                // Note: This is the call this generation code has been leading up to the whole time.
                m.Emit(
                    (methodInfo.Attributes | MethodAttributes.Virtual) == 0
                        ? OpCodes.Call
                        : OpCodes.Callvirt,
                    methodInfo);

                m.Emit(OpCodes.Ret); // Return from function
            }
        }

        /// <summary>
        /// Gives the generated class one public constructor for each instance constructor of
        /// ProxyBase&lt;TService&gt;, public or not. Each passes its arguments straight to the base
        /// constructor. Instantiate depends on these, since constructors are not inherited.
        /// </summary>
        private static void CreateConstructor(
            TypeBuilder typeBuilder)
        {
            foreach (var constructorInfo in ProxyBaseType.GetConstructors(
                                                              BindingFlags.NonPublic | BindingFlags.Public |
                                                              BindingFlags.Instance))
            {
                // ORing in Public turns a protected (Family) base constructor into a public one
                // that Activator can reach.
                var attr = constructorInfo.Attributes | MethodAttributes.Public;

                var paramTypes = constructorInfo.GetParameters().Select(p => p.ParameterType).ToArray();

                var reqModifiers = constructorInfo.GetParameters().Select(p => p.GetRequiredCustomModifiers()).ToArray();
                var optModifiers = constructorInfo.GetParameters().Select(p => p.GetOptionalCustomModifiers()).ToArray();

                var conBuilder = typeBuilder.DefineConstructor(
                    attr,
                    constructorInfo.CallingConvention,
                    paramTypes,
                    reqModifiers,
                    optModifiers);

                var conIL = conBuilder.GetILGenerator();

                // Loads 'this' plus every parameter, hence the parameter count plus one; a
                // (string, string) base constructor loads arguments 0, 1 and 2.
                conIL.EmitLoadArgumentOpCodes(0, (short)(constructorInfo.GetParameters().Count()) + 1);
                conIL.Emit(OpCodes.Call, constructorInfo); 
                conIL.Emit(OpCodes.Ret); // Return (from void);
            }
        }
        #endregion
    }

    /// <summary>
    /// Key names for proxy arguments; each value is the same as its field name.
    /// </summary>
    public static class ProxyBaseArgs
    {
        public static readonly string ServerArgKey = "ServerArgKey";
        public static readonly string PortArgKey = "PortArgKey";
        public static readonly string ServerAndPortArgKey = "ServerAndPortArgKey";

        public static readonly string UsernameArgKey = "UsernameArgKey";
        public static readonly string PasscodeArgKey = "PasscodeArgKey";

        public static readonly string DatabaseId = "DatabaseId";

        public static readonly string OperationTimeout = "OperationTimeout";
    }

    public abstract class ProxyBase
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// A single Castle DynamicProxy generator shared by all subclasses; Castle caches the proxy
        /// types it builds per generator, so sharing one lets those types be reused.
        /// </summary>
        protected static readonly Castle.DynamicProxy.ProxyGenerator ProxyGenerator =
            new Castle.DynamicProxy.ProxyGenerator();

        #region Construction

        protected ProxyBase()
        {
        }

        #endregion
    }
}
