/*
 * Turns create, update and delete requests for tree objects into messages sent through the root
 * object, then waits for the matching change notification to come back. Notifications arrive
 * through ObjectInitialized, ObjectChanged and ObjectDeleted, which keep a registry of objects by
 * type and guid and raise OnTreeDynamic. Each Operation subscribes to that event before sending
 * its message, and completes when an event passes its CheckResult test. The core type string sent
 * in a create message comes from the CoreObjectAttribute on the requested class.
 */
using DRAREREX.Misc;
using SharpUtils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.rubezh_strazh.module.run.Utils
{
    /// <summary>
    /// Which parameter sets are filled tells the kind of change: only new for a creation, old and
    /// new for a change, only old for a deletion.
    /// </summary>
    internal class TreeDynamicArgs : EventArgs
    {
        internal TreeBase Source { get; set; }

        internal Msg OldParms { get; set; }

        internal Msg NewParms { get; set; }
    }

    internal class CoreManager
    {
        /// <summary>
        /// Maps each core type string to the first class that claimed it in getCoreType.
        /// </summary>
        private readonly ConcurrentDictionary<string, Type> _coreTypes;

        /// <summary>
        /// Registry keyed first by the object's runtime type, then by its "guid" parameter.
        /// </summary>
        private readonly ConcurrentDictionary<Type, ConcurrentDictionary<string, TreeBase>> _objects;
        private readonly TreeBase _root;

        internal CoreManager(TreeBase root)
        {
            if (root == null) throw new ArgumentNullException(nameof(root));
            _root = root;

            _coreTypes = new ConcurrentDictionary<string, Type>();
            _objects = new ConcurrentDictionary<Type, ConcurrentDictionary<string, TreeBase>>();
        }

        internal event EventHandler<TreeDynamicArgs> OnTreeDynamic;

        internal void ObjectInitialized(TreeBase treeObject, Msg parms)
        {
            // The object is registered before the event is raised, so the registry already holds
            // it when a waiting create completes.
            addObject(treeObject);

            OnTreeDynamic.Raise(this, new TreeDynamicArgs
            {
                Source = treeObject,
                NewParms = parms
            });
        }

        internal void ObjectChanged(TreeBase treeObject, Msg oldParms, Msg newParms)
        {
            // The registry is not touched here; the event carries both parameter sets, which is
            // how UpdateOperation recognizes a change.
            OnTreeDynamic.Raise(this, new TreeDynamicArgs
            {
                Source = treeObject,
                OldParms = oldParms,
                NewParms = newParms
            });
        }


        internal void ObjectDeleted(TreeBase treeObject, Msg parms)
        {
            removeObject(treeObject);

            // The object leaves the registry before the event, and the event carries only the old
            // parameters.
            OnTreeDynamic.Raise(this, new TreeDynamicArgs
            {
                Source = treeObject,
                OldParms = parms
            });
        }

        internal async ValueTask<T> CreateAsync<T>(TreeBase parent, Dictionary<string, object> parms, CancellationToken token)
            where T : TreeBase
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));
            if (parms == null) throw new ArgumentNullException(nameof(parms));

            // The parent is referred to by its CoreId, and the new object's core type comes from
            // the attribute on T.
            var operation = new CreateOperation<T>(this, getCoreType<T>(), parent.CoreId, parms);
            // Each operation is given five seconds, passed together with the token to the wait in
            // Execute.
            return await operation.Execute(TimeSpan.FromSeconds(5), token);
        }

        internal async ValueTask<T> UpdateAsync<T>(T treeObject, Dictionary<string, object> parms, CancellationToken token)
            where T : TreeBase
        {
            if (treeObject == null) throw new ArgumentNullException(nameof(treeObject));
            if (parms == null) throw new ArgumentNullException(nameof(parms));

            var operation = new UpdateOperation<T>(this, treeObject, parms);
            return await operation.Execute(TimeSpan.FromSeconds(5), token);
        }

        internal async ValueTask<T> DeleteAsync<T>(T treeObject, CancellationToken token)
            where T : TreeBase
        {
            if (treeObject == null) throw new ArgumentNullException(nameof(treeObject));

            var operation = new DeleteOperation<T>(this, treeObject);
            return await operation.Execute(TimeSpan.FromSeconds(5), token);
        }

        /// <summary>
        /// Every operation's message goes out through the root object.
        /// </summary>
        internal async ValueTask SendMessage(Msg msg)
        {
            await _root.SendMessage(msg);
        }

        private bool addObject(TreeBase treeObject)
        {
            var subDictionary = _objects.GetOrAdd(treeObject.GetType(), _ => new ConcurrentDictionary<string, TreeBase>());
            // TryAdd returns false and keeps the existing entry when this guid is already
            // registered for this type.
            return subDictionary.TryAdd(treeObject.DrarerexParams.GetParam("guid"), treeObject);
        }

        private bool removeObject(TreeBase treeObject)
        {
            // GetOrAdd creates an empty sub-dictionary for a type not seen before, so the remove
            // then returns false.
            var subDictionary = _objects.GetOrAdd(treeObject.GetType(), _ => new ConcurrentDictionary<string, TreeBase>());
            return subDictionary.TryRemove(treeObject.DrarerexParams.GetParam("guid"), out _);
        }

        private T getObject<T>(string objectId)
            where T : TreeBase
        {
            // The lookup uses typeof(T) exactly, so an object stored under a subclass type is not
            // found when asked for as its base class.
            if (_objects.TryGetValue(typeof(T), out var subDictionary) && subDictionary.TryGetValue(objectId, out var treeObject))
            {
                return treeObject as T;
            }

            return default;
        }

        private string getCoreType<T>()
            where T : TreeBase
        {
            // A missing attribute or a blank CoreType fails here, before any message is sent.
            var customAttribute = Attribute.GetCustomAttribute(typeof(T), typeof(CoreObjectAttribute)) as CoreObjectAttribute;
            if (customAttribute == null || string.IsNullOrWhiteSpace(customAttribute.CoreType))
            {
                throw new InvalidOperationException($"Type {typeof(T).Name} is not a core object as it's missing the {nameof(CoreObjectAttribute)}");
            }

            // The first class to use a core type string claims it: if classes A and B declare the
            // same core type, the first call registers A and any later call for B throws below.
            var mappedType = _coreTypes.GetOrAdd(customAttribute.CoreType, _ => typeof(T));
            if (mappedType != typeof(T))
            {
                throw new InvalidOperationException($"{customAttribute.CoreType} is already used for {mappedType.Name}");
            }

            return customAttribute.CoreType;
        }

        private abstract class Operation<T>
            where T : TreeBase
        {
            protected readonly CoreManager CoreHelper;
            private readonly TaskCompletionSource<T> _completion;

            protected Operation(CoreManager coreHelper)
            {
                if (coreHelper == null) throw new ArgumentNullException(nameof(coreHelper));
                CoreHelper = coreHelper;
                _completion = new TaskCompletionSource<T>();
            }

            internal async ValueTask<T> Execute(TimeSpan timeout, CancellationToken token)
            {
                // Subscribing before the message is sent means a notification raised while
                // SendMessage is still running is not missed.
                CoreHelper.OnTreeDynamic += onDynamic;

                try
                {
                    await CoreHelper.SendMessage(CreateMsg());
                    return await _completion.GetResultAsync(timeout, token);
                }
                finally
                {
                    // Unsubscribing in finally keeps a timeout, a cancellation or a failed send
                    // from leaving the handler attached.
                    CoreHelper.OnTreeDynamic -= onDynamic;
                }
            }

            protected abstract bool CheckResult(TreeDynamicArgs args);

            protected abstract Msg CreateMsg();

            private void onDynamic(object sender, TreeDynamicArgs args)
            {
                // Events for objects of other types fail this cast and are ignored before
                // CheckResult runs.
                var checkObject = args.Source as T;
                if (checkObject != null && CheckResult(args))
                {
                    // TrySetResult lets only the first matching event set the result; later
                    // matches are ignored.
                    _completion.TrySetResult(checkObject);
                }
            }
        }

        private class CreateOperation<T> : Operation<T>
            where T : TreeBase
        {
            private readonly string _coreType;
            private readonly string _parentId;
            private readonly Guid _guid;
            private readonly Dictionary<string, object> _parms;

            internal CreateOperation(CoreManager coreHelper, string coreType, string parentCoreId, Dictionary<string, object> parms)
                : base(coreHelper)
            {
                if (string.IsNullOrWhiteSpace(parentCoreId))
                    throw new Exception("Parent object ID is required.");
                if (string.IsNullOrWhiteSpace(coreType))
                    throw new Exception("Core type is required.");

                parms = parms ?? new Dictionary<string, object>();

                // Without a caller-given guid, a new one is generated and written into the
                // caller's dictionary, so it goes out with the message and can be matched in the
                // reply; a given value must parse as a Guid through its ToString.
                if (!parms.TryGetValue("guid", out var guidObj))
                {
                    parms["guid"] = _guid = Guid.NewGuid();
                }
                else if (!Guid.TryParse(guidObj.ToString(), out _guid))
                {
                    throw new Exception("Invalid guid parameter value");
                }

                _coreType = coreType;
                _parentId = parentCoreId;
                _parms = parms;
            }

            protected override bool CheckResult(TreeDynamicArgs args)
            {
                // Matches only an initialization event whose "guid" parameter parses to the same
                // Guid, for example the generated guid sent in the create message and echoed back
                // in NewParms.
                return args.Source is T &&
                       args.OldParms == null && // create means no old parms
                       Guid.TryParse(args.NewParms.GetParam("guid"), out var guid) && Equals(guid, _guid);
            }

            protected override Msg CreateMsg()
            {
                return CoreMessageHelper.GetCreateObjectMessage(_coreType, _parentId, _parms);
            }
        }


        private class UpdateOperation<T> : Operation<T>
            where T : TreeBase
        {
            private readonly TreeBase _treeObject;
            private readonly Dictionary<string, object> _parms;

            internal UpdateOperation(CoreManager coreHelper, TreeBase treeObject, Dictionary<string, object> parms)
                : base(coreHelper)
            {
                if (treeObject == null)
                    throw new Exception("Tree object is required.");

                // An empty dictionary is rejected as well as null.
                if (parms == null || parms.Any() == false)
                    throw new Exception("Parameters are required.");

                _treeObject = treeObject;
                _parms = parms;
            }

            protected override bool CheckResult(TreeDynamicArgs args)
            {
                // Matching is by reference to the same instance, and having both parameter sets
                // marks the event as a change rather than a creation or deletion.
                return ReferenceEquals(args.Source, _treeObject) && args.OldParms != null && args.NewParms != null;
            }

            protected override Msg CreateMsg()
            {
                return CoreMessageHelper.GetUpdateObjectMessage(_treeObject.CoreType, _treeObject.CoreId, _parms);
            }
        }

        private class DeleteOperation<T> : Operation<T>
            where T : TreeBase
        {
            private readonly TreeBase _treeObject;

            internal DeleteOperation(CoreManager coreHelper, TreeBase treeObject)
                : base(coreHelper)
            {
                if (treeObject == null)
                    throw new Exception("Tree object is required.");

                _treeObject = treeObject;
            }

            protected override bool CheckResult(TreeDynamicArgs args)
            {
                // Having no new parameters marks the deletion event that ObjectDeleted raises for
                // this same instance.
                return ReferenceEquals(_treeObject, args.Source) && args.NewParms == null;
            }

            protected override Msg CreateMsg()
            {
                return CoreMessageHelper.GetDeleteObjectMessage(_treeObject.CoreType, _treeObject.CoreId);
            }
        }
    }

    /// <summary>
    /// The attribute is allowed once per class and is not inherited, so each class used with
    /// CreateAsync must carry its own core type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CoreObjectAttribute : Attribute
    {
        public string CoreType { get; private set; }

        public CoreObjectAttribute(string coreType)
        {
            CoreType = coreType;
        }
    }
}
