// Stand-in for PowerPoint itself, the host that loads the add-in and does not run here: a plain in-memory
// object model behind the interop interfaces of stubs/Office. This file is its base: each object of the model
// is an OfficeObject seen through an interface proxy (Castle.Core). A member the object's class declares does
// the work; any other property keeps what was last set (an unset object-valued property gives a new child
// object, kept from then on), events keep their handlers, and other methods change nothing
// (an object-valued one answers a new child object).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;

namespace PowerPointStandIn
{
    public class OfficeObject : IInterceptor
    {
        static readonly ProxyGenerator Generator = new ProxyGenerator();
        static readonly Dictionary<Tuple<Type, MethodInfo>, MethodInfo> OwnMembers = new Dictionary<Tuple<Type, MethodInfo>, MethodInfo>();

        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();

        Type type;

        /// <summary>The interface through which the add-in sees this object.</summary>
        internal Type Interface
        {
            get { return type; }
        }

        /// <summary>The proxy through which the add-in sees this object.</summary>
        public object Self { get; private set; }

        public static T Create<T>(OfficeObject backing) where T : class
        {
            return (T)Create(typeof(T), backing);
        }

        public static object Create(Type type, OfficeObject backing)
        {
            backing.type = type;
            backing.Self = Generator.CreateInterfaceProxyWithoutTarget(type, backing);
            return backing.Self;
        }

        /// <summary>The object of the model behind a proxy that the add-in hands back.</summary>
        public static T ModelOf<T>(object proxy) where T : OfficeObject
        {
            return (T)((IProxyTargetAccessor)proxy).GetInterceptors()[0];
        }

        /// <summary>
        /// Takes over what was set on another object of the model, as a copy does: plain values as they are, the
        /// plain child objects (fill, line, font, timing...) as copies of their own.
        /// </summary>
        internal void CopyValuesFrom(OfficeObject other)
        {
            foreach (KeyValuePair<string, object> pair in other.values)
            {
                var accessor = pair.Value as IProxyTargetAccessor;
                var child = accessor == null ? null : accessor.GetInterceptors()[0] as OfficeObject;
                if (child != null && child.GetType() == typeof(OfficeObject))
                {
                    var copy = new OfficeObject();
                    Create(child.type, copy);
                    copy.CopyValuesFrom(child);
                    values[pair.Key] = copy.Self;
                }
                else
                    values[pair.Key] = pair.Value;
            }
        }

        /// <summary>Reads a plain property as it was last set, without going through the proxy.</summary>
        public bool TryGet(string name, out object value)
        {
            return values.TryGetValue(name, out value);
        }

        /// <summary>Sets a plain property as the add-in would, without going through the proxy.</summary>
        public void Set(string name, object value)
        {
            values[name] = value;
        }

        /// <summary>Calls the handlers that the add-in hooked on an event, as the host does when it happens.</summary>
        public void Raise(string eventName, params object[] args)
        {
            Delegate handler;
            if (handlers.TryGetValue(eventName, out handler) && handler != null)
                handler.DynamicInvoke(args);
        }

        public void Intercept(IInvocation invocation)
        {
            MethodInfo method = invocation.Method;
            MethodInfo own = OwnMember(method);
            if (own != null)
            {
                try
                {
                    // An argument left out (Missing) reaches the member as null.
                    invocation.ReturnValue = own.Invoke(this, invocation.Arguments.Take(own.GetParameters().Length)
                        .Select(a => a is Missing ? null : a).ToArray());
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
                return;
            }
            string name = method.Name;
            object[] args = invocation.Arguments;
            if (method.IsSpecialName && name.StartsWith("add_"))
            {
                Delegate current;
                handlers.TryGetValue(name.Substring(4), out current);
                handlers[name.Substring(4)] = Delegate.Combine(current, (Delegate)args[0]);
            }
            else if (method.IsSpecialName && name.StartsWith("remove_"))
            {
                Delegate current;
                if (handlers.TryGetValue(name.Substring(7), out current))
                    handlers[name.Substring(7)] = Delegate.Remove(current, (Delegate)args[0]);
            }
            else if (method.IsSpecialName && name.StartsWith("set_"))
            {
                values[Key(name.Substring(4), args, args.Length - 1)] = args[args.Length - 1];
            }
            else if (method.IsSpecialName && name.StartsWith("get_"))
            {
                string key = Key(name.Substring(4), args, args.Length);
                object value;
                if (!values.TryGetValue(key, out value) || !Fits(value, method.ReturnType))
                {
                    value = DefaultOf(method.ReturnType);
                    if (method.ReturnType.IsInterface)
                        values[key] = value;
                }
                invocation.ReturnValue = value;
            }
            else
            {
                invocation.ReturnValue = DefaultOf(method.ReturnType);
            }
        }

        /// <summary>
        /// The member of this object's class that does the work of an interface member: the one of the same name
        /// with as many parameters, else with fewer (the host's optional parameters it has no use for are dropped).
        /// </summary>
        MethodInfo OwnMember(MethodInfo method)
        {
            lock (OwnMembers)
            {
                MethodInfo own;
                var key = Tuple.Create(GetType(), method);
                if (!OwnMembers.TryGetValue(key, out own))
                {
                    int count = method.GetParameters().Length;
                    own = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                        .Where(m => m.Name == method.Name && m.DeclaringType != typeof(OfficeObject)
                            && m.DeclaringType != typeof(object) && m.GetParameters().Length <= count)
                        .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                    OwnMembers[key] = own;
                }
                return own;
            }
        }

        static string Key(string name, object[] args, int count)
        {
            return count == 0 ? name : name + "|" + string.Join("|", args.Take(count));
        }

        static bool Fits(object value, Type type)
        {
            return value == null ? !type.IsValueType : type.IsInstanceOfType(value);
        }

        /// <summary>What an unset property reads as: a new child object for an interface, else the type's zero.</summary>
        public static object DefaultOf(Type type)
        {
            if (type == typeof(void))
                return null;
            if (type == typeof(string))
                return "";
            if (type == typeof(System.Collections.IEnumerator))
                return Enumerable.Empty<object>().GetEnumerator();
            if (type.IsInterface)
                return Create(type, new OfficeObject());
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
