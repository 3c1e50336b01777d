/*
 * Computes the messages that bring an existing tree of T objects (left) in line with a desired
 * tree of ISyncObject wrappers (right). A separate tree of types guides the walk. Sync wraps the
 * two roots as a matched pair, and typeCascade walks the type tree depth-first. For each child
 * type, syncTypedLayer matches left children to right children with LogicEquals and classifies
 * each as left-only, matched or right-only, giving right-only ones fresh ids under the parent's
 * id. Sync then emits delete, update and create messages for those groups as the SyncFlags allow.
 * getObjProps builds and checks each property set, resolving cross-references through the whole
 * flattened list.
 */
using DRAREREX.Misc;
using SharpUtils.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SharpUtils.Synchronization
{
    public static class TreeSync<T,S> where T:TreeBase where S:class
    {
        /// <summary>
        /// One node of the comparison: a matched pair, a left-only object or a right-only object,
        /// plus the id and parent id it will carry in messages.
        /// </summary>
        public sealed class IntermediateObject
        {
            public enum Status
            {
                LeftOnly,
                RightOnly,
                Both
            };
            public readonly string CoreType;
            public readonly T Left;
            public readonly ISyncObject<T, S> Right;
            public readonly Status TreeStatus;
            public readonly string AssignedId;
            public readonly string AssignedParentId;

            /// <summary>
            /// Both sides must exist with the same non-blank CoreType. Ids come from the left
            /// object, and the parent id is null when left has no parent of type T.
            /// </summary>
            public IntermediateObject(T left, ISyncObject<T, S> right)
            {
                if(left==null || String.IsNullOrWhiteSpace(left.CoreType))
                {
                    throw new ArgumentException("Synchronization error: Bad left object of pair detected");
                }
                if(right==null || String.IsNullOrWhiteSpace(right.CoreType))
                {
                    throw new ArgumentException("Synchronization error: Bad right object of pair detected");
                }
                if(left.CoreType != right.CoreType)
                {
                    throw new ArgumentException($"Synchronization error: Different left/right coreType: '{left.CoreType}'/'{right.CoreType}'");
                }
                var leftParent = left.GetParent<T>();

                this.CoreType = left.CoreType;
                this.Left = left;
                this.Right = right;
                this.TreeStatus = Status.Both;
                this.AssignedId = left.CoreId;
                this.AssignedParentId = leftParent == null ? null : leftParent.CoreId;
            }
            /// <summary>
            /// Used for right-only objects, which have no left object to take ids from, so the
            /// caller supplies both ids.
            /// </summary>
            public IntermediateObject(ISyncObject<T, S> right, string assignedId, string assignedParentId)
            {
                if(String.IsNullOrWhiteSpace(right.CoreType))
                {
                    throw new ArgumentException($"Synchronization error: Invalid right object coreType: '{right.CoreType}'");
                }

                this.CoreType = right.CoreType;
                this.Left = null;
                this.Right = right;
                this.TreeStatus = Status.RightOnly;
                this.AssignedId = assignedId;
                this.AssignedParentId = assignedParentId;
            }
            /// <summary>
            /// Takes its id and parent id from the existing left object and its parent of type T.
            /// </summary>
            public IntermediateObject(T left)
            {
                if (left == null || String.IsNullOrWhiteSpace(left.CoreType))
                {
                    throw new ArgumentException("Synchronization error: Bad left object detected");
                }
                this.TreeStatus = Status.LeftOnly;
                this.CoreType = left.CoreType;
                this.AssignedId = left.CoreId;
                this.AssignedParentId = left.GetParent<T>().CoreId;
                this.Left = left;
                this.Right = null;
            }

            /// <summary>
            /// Included in the text of property errors raised by getObjProps. The left side is
            /// shown by its "name" param.
            /// </summary>
            public override string ToString()
            {
                StringBuilder b = new StringBuilder();
                b.AppendFormat("{0}, Status: {1}, ID: {2}. ", CoreType, TreeStatus, AssignedId);
                b.Append(Left == null ? "*Left absent*" : Left.DrarerexParams.GetParam("name"));
                b.Append(Right == null ? "*Right absent*" : "Right present");

                return b.ToString();   
            }
        }

        /// <summary>
        /// A property key or value containing any of these characters makes getObjProps reject the
        /// whole set.
        /// </summary>
        private static readonly char[] RESTRICTED_CHARACTERS = new char[] { '<', '>', '|'};
        private static bool hasRestrictedCharacrters(object obj)
        {
            // Values that are not strings are checked through their ToString text.
            return (obj is string ? obj as string : obj.ToString()).IndexOfAny(RESTRICTED_CHARACTERS) != -1;
        }

        /// <summary>
        /// A null right parent (the parent is left-only) gives an empty layer, so nothing below a
        /// left-only object is visited or reported. A null left parent (the parent is right-only)
        /// makes every right child of this type right-only.
        /// </summary>
        private static List<IntermediateObject> syncTypedLayer(IntermediateObject intermediateParent, T parentLeft, ISyncObject<T,S> parentRight, TypeTreeElement type, bool idIncrement)
        {
            if(parentRight == null)
            {
                return new List<IntermediateObject>();
            }
            var leftLayerObjects = parentLeft == null ? new List<T>() : parentLeft.FindAllChildren<T>(l=>l.CoreType==type.CoreType, false).ToList();
            var rightLayerObjects = parentRight.Children.Where(r => r.CoreType == type.CoreType).ToList();
            // Each left child is paired with all right children of the same type that LogicEquals
            // it. If any left child has more than one match, the sync aborts with a message
            // listing every such child and its count.
            var leftRightPairs = leftLayerObjects.Select(o => new { Left = o, RightList = rightLayerObjects.Where(r=>r.LogicEquals(o)).ToList() }).ToList();
            var ambigousPairs = leftRightPairs.Where(b=>b.RightList.Count > 1).ToList();
            if(ambigousPairs.Count > 0)
            {
                StringBuilder b = new StringBuilder("Synchronization error: Ambigous right items detected!");
                foreach(var p in ambigousPairs)
                {
                    b.AppendFormat("\rFor left {0}-{1}. Count: {2}",p.Left.CoreType, p.Left.CoreId, p.RightList.Count);
                }
                throw new InvalidOperationException(b.ToString());
            }
            var leftOnly = leftRightPairs.Where(b => b.RightList.Count == 0).Select(b => b.Left);
            var leftRightGoups = leftRightPairs.Where(b => b.RightList.Count == 1);
            // Right children that no left child matched are the ones to create. The result lists
            // left-only objects first, then pairs, then right-only objects.
            var rightOnly = rightLayerObjects.Except(leftRightGoups.SelectMany(pl => pl.RightList)).ToList();
            List<IntermediateObject> leftRightObjects = new List<IntermediateObject>(leftOnly.Select(el => new IntermediateObject(el)));
            leftRightObjects.AddRange(leftRightGoups.Select(po => new IntermediateObject(po.Left, po.RightList.First())));

            uint freeId = 1u;

            // With idIncrement, new ids start after the largest numeric last segment among left
            // siblings. For example, left ids "5.2" and "5.7" give freeId 8, so new ids are "5.8",
            // "5.9" and so on. Otherwise numbering starts at 1.
            if(idIncrement)
            {
                uint max = 0;
                foreach(var leftObj in leftLayerObjects)
                {
                    var splitted = leftObj.CoreId.Split('.');
                    if(splitted.Length != 0)
                    {
                        uint digit = 0;
                        if (uint.TryParse(splitted.Last(), out digit))
                        {
                            max = Math.Max(digit, max);
                        }
                    }
                }
                if(max != 0)
                {
                    freeId = max + 1;
                }
            }

            var freeIds = new Queue<string>();
            // Candidates run upward from freeId, skipping ids already used by a left sibling,
            // until there is one per right-only object. For example, parent "5" with left "5.1"
            // and "5.3" and two new objects gets "5.2" and "5.4".
            for (int i = 0; freeIds.Count < rightOnly.Count; ++i)
            {
                var freeIdStr = $"{intermediateParent.AssignedId}.{i+freeId}";
                if(! leftLayerObjects.Any(o=>o.CoreId==freeIdStr))
                {
                    freeIds.Enqueue(freeIdStr);
                }

            }
            // Ids are handed out in the order the right-only objects appear.
            leftRightObjects.AddRange(rightOnly.Select(ne => new IntermediateObject(ne,freeIds.Dequeue(),intermediateParent.AssignedId)));
            return leftRightObjects;
        }

        /// <summary>
        /// Depth-first: for each child type, the whole layer is appended, then each object's own
        /// subtree. A parent therefore always precedes its descendants in the output, which keeps
        /// create messages parent-first.
        /// </summary>
        private static List<IntermediateObject> typeCascade( IntermediateObject intermediateParent, TypeTreeElement typeTree, T parentLeft, ISyncObject<T,S> parentRight, bool idIncrement)
        {
            List<IntermediateObject> output = new List<IntermediateObject>();
            foreach(var cTree in typeTree.Children)
            {
                var newInterLayer = syncTypedLayer(intermediateParent,parentLeft,parentRight, cTree,idIncrement);
                output.AddRange(newInterLayer);
                foreach(var newInterObj in newInterLayer)
                {
                    output.AddRange(typeCascade(newInterObj, cTree, newInterObj.Left, newInterObj.Right, idIncrement));
                }
            }
            return output;
        }

        /// <summary>
        /// Right-only objects get create-mode properties and matched pairs get update-mode
        /// properties. Deferred properties receive a resolver that maps a sync element to the
        /// CoreType and assigned id of the intermediate wrapping it, or null if none does. This
        /// lets references point at objects that are only being created now; deferred values
        /// overwrite regular ones with the same key.
        /// </summary>
        private static Dictionary<string, object> getObjProps(IntermediateObject intermediateObject, IEnumerable<IntermediateObject> allIntermediateObjects)
        {
            var rightOnly = intermediateObject.TreeStatus == IntermediateObject.Status.RightOnly;

            Dictionary<string, object> props = intermediateObject.Right.GetProps(rightOnly ? PropModes.Create : PropModes.Update).ToDictionary(p => p.Key, p => p.Value);
            foreach (var deferredProp in intermediateObject.Right.GetDeferredProps(rightOnly ? PropModes.Create : PropModes.Update, 
                s => {
                    var t = allIntermediateObjects.FirstOrDefault(i => i.Right!=null && i.Right.SyncElement!=null && i.Right.SyncElement == s);
                    return t != null ?  Tuple.Create(t.CoreType, t.AssignedId) : null;
                }))
            {
                props[deferredProp.Key] = deferredProp.Value;
            }

            // A new object stores the name built from its assigned id under both "objname" and
            // "name", and stores a non-blank marker under "_marker".
            if (rightOnly)
            {
                var objPropName = intermediateObject.Right.CreateName(intermediateObject.AssignedId);
                if (!String.IsNullOrWhiteSpace(objPropName))
                {
                    props.Add("objname", objPropName);
                    props.Add("name", objPropName);
                }
                if (!String.IsNullOrWhiteSpace(intermediateObject.Right.GetMarker()))
                {
                    props.Add("_marker", intermediateObject.Right.GetMarker());
                }
            }

            // A null value, or a restricted character in a key or value, aborts with one message
            // listing every bad property.
            var badProps = props.Where(p => hasRestrictedCharacrters(p.Key) || p.Value == null || hasRestrictedCharacrters(p.Value)).ToList();

            if (badProps.Count > 0)
            {
                StringBuilder b = new StringBuilder("Synchronization error: Bad properties detected\r");
                b.AppendLine(intermediateObject.ToString());
                foreach(var badProp in badProps)
                {
                    string s;
                    if (badProp.Value == null)
                    {
                        s = "*null*";                                   
                    }else if(badProp.Value is String)
                    {
                        s = badProp.Value as string;
                    }else
                    {
                        s = badProp.Value.ToString();
                    }
                    // For example, a 150-character value is shown as its first 100 characters
                    // followed by "...".
                    if(s.Length > 100)
                    {
                        s = s.Substring(0, 100) + "...";
                    }
                    b.AppendLine($"Prop: Key: {badProp.Key}, Value: {s}");
                }

                throw new InvalidOperationException(b.ToString());
            }

            return props;
        }

        /// <summary>
        /// The roots must form a valid matched pair. The root pair is not in the flattened list, so
        /// the root itself is never deleted, updated or created. Messages come out as all deletes,
        /// then updates, then creates.
        /// </summary>
        public static List<Msg> Sync(TypeTreeElement typeTree, T rootLeftObject, ISyncObject<T,S> rootRightObject, SyncFlags syncFlags)
        {
            IntermediateObject rootIntermediateObject = new IntermediateObject(rootLeftObject, rootRightObject);

            // IdIncrementOnly selects the numbering mode that starts after the largest existing
            // sibling id.
            var topIntermediateLayer = typeCascade(rootIntermediateObject, typeTree, rootLeftObject, rootRightObject, syncFlags.HasFlag(SyncFlags.IdIncrementOnly));
            List<Msg> messages = new List<Msg>();
            if(syncFlags.HasFlag(SyncFlags.DeleteUnnecessary))
            {
                // Only the topmost left-only object of a branch gets a delete message, since
                // nothing below it is collected.
                messages.AddRange(topIntermediateLayer.Where(i=>i.TreeStatus== IntermediateObject.Status.LeftOnly).Select(o=>CoreMessageHelper.GetDeleteObjectMessage(o.CoreType, o.AssignedId)));
            }
            if(syncFlags.HasFlag(SyncFlags.UpdateExisting))
            {
                foreach (var objectToUpdate in topIntermediateLayer.Where(i => i.TreeStatus == IntermediateObject.Status.Both).ToList()) 
                {
                    var newProps = getObjProps(objectToUpdate,topIntermediateLayer);
                    // An update is sent when any new property is missing from the left object or
                    // differs from the value's ToString text. The message then carries the full
                    // property set, not just the changed entries.
                    if(newProps.Any(p=> !objectToUpdate.Left.DrarerexParams.ContainsParam(p.Key) || objectToUpdate.Left.DrarerexParams.GetParam(p.Key) != p.Value.ToString()))
                    {
                        messages.Add(CoreMessageHelper.GetUpdateObjectMessage(objectToUpdate.CoreType, objectToUpdate.AssignedId, newProps));
                    }
                }
            }
            if(syncFlags.HasFlag(SyncFlags.CreateNew))
            {
                // Creates keep the depth-first order, so each parent's create message precedes
                // those of its children.
                messages.AddRange(topIntermediateLayer.Where(i=>i.TreeStatus== IntermediateObject.Status.RightOnly).Select(o=>CoreMessageHelper.GetCreateObjectMessage(o.CoreType, o.AssignedId, o.AssignedParentId,getObjProps(o,topIntermediateLayer))));
            }
            return messages;
        }
    }
}
