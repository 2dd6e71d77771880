using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Security;

using Vim25Api;

namespace BRARENEX.Worker.Virtualization
{
    /// <summary>       
    /// util class for simple VIM API operations
    /// </summary>
    public class ServiceUtilV25
       {
        /// <summary>
        /// _service makes every call; _sic supplies the viewManager, propertyCollector and
        /// rootFolder references that are passed to it.
        /// </summary>
        private readonly VimService _service;
        private readonly ServiceContent _sic;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="service"></param>
        /// <param name="sic"></param>
        public ServiceUtilV25(VimService service, ServiceContent sic)
        {
            this._service = service;
            this._sic = sic;
        }

        #region search utilities
        /// <summary>
        /// Traverse a tree of managed objects and return the first MoRef of
        /// the managed object of the given type and name.
        /// </summary>
        /// <param name="root">Mor of the root of the tree to search</param>
        /// <param name="type">Type of the managed entity that is searched. e.g. VirtualMachine</param>
        /// <param name="name">Name of the managed object. This could be null, in
        /// which case the fist managed object of the given
        /// type would be returned.</param>
        /// <returns></returns>
        public ManagedObjectReference GetDecendentMoRef(
            ManagedObjectReference root,
            string type,
            string name)
        {
           
            
            // A null root or type returns null before any server call. A null or empty name is
            // allowed and means "first match".
            if (root == null)
            {
                return null;
            }
            else if (type == null)
            {
                return null;
            }

               // With recursive set to false, the view lists only the direct children of root that
               // have the given type. Objects nested deeper are not found.
               ManagedObjectReference containerView = _service.CreateContainerView(_sic.viewManager, root, new string[] { type }, false);

               ObjectSpec objectSpec = new ObjectSpec();
               objectSpec.obj = containerView;
               // skip = true leaves the view object itself out of the results. Only the objects
               // reached through its "view" property are returned.
               objectSpec.skip = true;

               var tSpec = new TraversalSpec();
               tSpec.name = "traverseEntities";
               // "view" is the ContainerView property that holds the matched objects, so this one
               // traversal reaches all of them.
               tSpec.path = "view";
               tSpec.skip = false;
               tSpec.type = "ContainerView";

               objectSpec.selectSet = new SelectionSpec[] { tSpec };

               PropertySpec propertySpec = new PropertySpec();
               propertySpec.type = type;
               propertySpec.all = false;
               // Only the name is requested, which keeps each ObjectContent small.
               propertySpec.pathSet = new string[] { "name" };

               PropertyFilterSpec filterSpec = new PropertyFilterSpec();
               filterSpec.objectSet = new ObjectSpec[]
                  {
                      objectSpec
                  };
               filterSpec.propSet = new PropertySpec[] { propertySpec };

            ObjectContent[] objs = null;

            objs = _service.RetrieveProperties(_sic.propertyCollector, new PropertyFilterSpec[] { filterSpec });
            // When nothing matches, the reply can be null; that is reported as not found.
            if (objs == null)
            {
                return null;
            }

            
            
             foreach(ObjectContent oc in objs )
             {
                 ManagedObjectReference obj = oc.obj;
                 // With no name, the first object in the order the server returned is used. When
                 // several objects match, the server's order decides which one.
                 if (string.IsNullOrEmpty(name))
                 {
                     return obj;
                 }

                 // The name is read again with a separate request for each candidate, so the
                 // search costs one extra round trip per object checked. string.Equals is ordinal
                 // and case-sensitive: "VM1" does not match "vm1".
                 object objName = GetDynamicProperty(obj, "name");
                 if(((string)objName).Equals(name))
                 {
                    return obj;
                 }
             }
             return null;
          }

        /// <summary>
        /// Returns the first decedent MoRef that is of the given input type.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ManagedObjectReference GetFirstDecendentMoRef(
            ManagedObjectReference root,
            string type)
        {
            // A null name makes GetDecendentMoRef return the first object of the type.
            return GetDecendentMoRef(root, type, (string)null);
        }

        /// <summary>
        /// The same as GetDecendentMoRef above, except that it retrieves all
        /// the managed objects of the input type.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ArrayList GetDecendentMoRefs(
            ManagedObjectReference root,
            string type)
        {
            ArrayList morList = new ArrayList();
            
            // A null root gives an empty list, but a null type gives null, so callers must handle
            // both.
            if (root == null)
            {
                return morList;
            }
            else if (type == null)
            {
                return null;
            }

            // This uses the same non-recursive view and traversal as GetDecendentMoRef, so only
            // the direct children of root are listed.
            ManagedObjectReference containerView = _service.CreateContainerView(_sic.viewManager, root, new string[] { type }, false);

            ObjectSpec objectSpec = new ObjectSpec();
            objectSpec.obj = containerView;
            objectSpec.skip = true;

            var tSpec = new TraversalSpec();
            tSpec.name = "traverseEntities";
            tSpec.path = "view";
            tSpec.skip = false;
            tSpec.type = "ContainerView";

            objectSpec.selectSet = new SelectionSpec[] { tSpec };

            PropertySpec propertySpec = new PropertySpec();
            propertySpec.type = type;
            propertySpec.all = false;
            propertySpec.pathSet = new string[] { "name" };

            PropertyFilterSpec filterSpec = new PropertyFilterSpec();
            filterSpec.objectSet = new ObjectSpec[]
                  {
                      objectSpec
                  };
            filterSpec.propSet = new PropertySpec[] { propertySpec };

            ObjectContent[] objs = null;

            objs = _service.RetrieveProperties(_sic.propertyCollector, new PropertyFilterSpec[] { filterSpec });
            if (objs == null)
            {
                return morList;
            }

            foreach (ObjectContent oc in objs)
            {
                // The list holds ManagedObjectReference items in the order the server returned
                // them.
                morList.Add(oc.obj);
            }

            return morList;
         }

        /// <summary>
        /// Retrieves all the mo references of the given input root's container.
        /// This is a utility method.
        /// This would do a traversals of what is called Folder, RootFolder,
        /// Datacenter, HostFolder, VmFolder, DatastoreFolder and NetworkFolder.
        /// @see com.vmware.vim.util.ContainerUtil.
        /// </summary>
        /// <returns></returns>
        public ObjectContent[] GetAllContainerContents()
        {
            // The search starts at the inventory root and follows the full traversal set from
            // buildFullTraversal.
            return GetContentsRecursively(_sic.rootFolder, true);
        }

        /// <summary>
        /// It returns all the managed objects under the given input root
        /// recursively to all the containers
        /// contained in this root.
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public ObjectContent[] GetContentsRecursively(ManagedObjectReference root, bool recurse)
        {
            if (root == null)
            {
                return null;
            }
            // Each row is a type followed by property names. Rows of the same type are merged into
            // one PropertySpec, so the three Datacenter rows become one spec with vmFolder,
            // datastore and network.
            string[][] typeinfo = {
                new string[]{"ManagedEntity", "name"},
                new string[]{"ComputeResource", "host"},
                new string[]{"Datacenter", "vmFolder"},
                new string[]{"Datacenter", "datastore"},
                new string[]{"Datacenter", "network"},
                new string[]{"Folder", "childEntity"},
                new string[]{"HostSystem", "vm","datastore","network"},
                new string[]{"VirtualMachine", "resourcePool", "datastore", "network"}
                };
            ManagedObjectReference collectorref = _sic.propertyCollector;
            return GetContentsRecursively(collectorref, root, typeinfo, recurse);
        }

        /// <summary>
        /// Traverse a tree of managed objects and return an array of
        /// ObjectContent. The tree is traversed using a given property
        /// collector. The given property collector would collect all the paths as
        /// defined. Advanced developers would be able use this
        /// method to specify property collector parameters.
        /// </summary>
        /// <param name="collector">MoRef to the PropertyCollector used for retrieval</param>
        /// <param name="root">MoRef of the root of the inventory tree to search</param>
        /// <param name="typeinfo">Array of type names and it associated paths.</param>
        /// <param name="recurse">to retrieve traverse the tree</param>
        /// <returns>Array of ObjectContent</returns>
        public ObjectContent[] GetContentsRecursively(
            ManagedObjectReference collector,
            ManagedObjectReference root,
            string[][] typeinfo,
            bool recurse)
        {
            // A null typeinfo, an empty typeinfo or a null root returns null without a server
            // call.
            if (typeinfo == null || root == null)
            {
                return null;
            }

            if (typeinfo.Length == 0)
            {
                return null;
            }

            Vim25Api.SelectionSpec[] selectionSpecs = null;
            // Without recurse, no selection specs are attached, so only root itself is reported.
            if (recurse)
            {
                selectionSpecs = this.buildFullTraversal();
            }

            PropertySpec[] propspecary = this.BuildPropertySpecArray(typeinfo);
            ObjectSpec oSpec = new ObjectSpec();
            oSpec.obj = root;
            // skip = false puts root in the results as well as the objects reached from it.
            oSpec.skip = false;
            if (selectionSpecs != null)
            {
                oSpec.selectSet = selectionSpecs;
            }

            PropertyFilterSpec pfSpec = new PropertyFilterSpec();
            pfSpec.propSet = propspecary;
            pfSpec.objectSet = new ObjectSpec[] { oSpec };

            ObjectContent[] oc = null;

            // An empty RetrieveOptions leaves the page size to the server.
            oc = _service.RetrievePropertiesEx(collector, new PropertyFilterSpec[] { pfSpec },new RetrieveOptions()).objects;

           
            return oc;
        }

        /// <summary>
        /// Utility that may be used by the clients to build full tree traversal.
        /// </summary>
        /// <returns> An array of SelectionSpec covering VM, Host, Resource Pool,
        /// Datastore, etc graph.
        /// </returns>
        public SelectionSpec[] buildFullTraversal()
        {

            // Recurse through all ResourcePools.
            TraversalSpec rpToRp = new TraversalSpec();
            // Each TraversalSpec applies only when the current object has its type, and then it
            // follows the property named in path.
            rpToRp.name = "rpToRp";
            rpToRp.type = "ResourcePool";
            rpToRp.path = "resourcePool";
            rpToRp.skip = false;

            // Recurse through all ResourcePools
            TraversalSpec rpToVm = new TraversalSpec();
            rpToVm.name = "rpToVm";
            rpToVm.type = "ResourcePool";
            rpToVm.path = "vm";
            rpToVm.skip = false;

            // Recurse through the ResourcePools
            SelectionSpec[] rpSpecArray = new SelectionSpec[2];
            // A SelectionSpec that carries only a name refers to the TraversalSpec with that name
            // elsewhere in the same spec set. These names must match the TraversalSpec names
            // exactly.
            rpSpecArray[0] = new SelectionSpec();
            rpSpecArray[0].name = rpToRp.name;

            rpSpecArray[1] = new SelectionSpec();
            rpSpecArray[1].name = rpToVm.name;

            // rpToRp and rpToVm share one selectSet. From every pool, both its child pools and its
            // virtual machines are selected again, to any depth.
            rpToRp.selectSet = rpSpecArray;
            rpToVm.selectSet = rpSpecArray;

            // Traversal through ResourcePool branch
            TraversalSpec crToRp = new TraversalSpec();
            crToRp.name = "crToRp";
            crToRp.type = "ComputeResource";
            crToRp.path = "resourcePool";
            crToRp.skip = false;
            crToRp.selectSet = rpSpecArray;

            // Traversal through host branch
            TraversalSpec crToH = new TraversalSpec();
            crToH.name = "crToH";
            crToH.type = "ComputeResource";
            crToH.path = "host";
            crToH.skip = false;

            // Traversal through hostFolder branch
            TraversalSpec dcTodf = new TraversalSpec();
            dcTodf.name = "dcTodf";
            dcTodf.type = "Datacenter";
            dcTodf.path = "hostFolder";
            dcTodf.skip = false;

            // Recurse through all Hosts
            TraversalSpec HToDs = new TraversalSpec();
            HToDs.name = "HToDs";
            HToDs.type = "HostSystem";
            HToDs.path = "datastore";
            HToDs.skip = false;

            // Recurse through all Hosts
            TraversalSpec HToNet = new TraversalSpec();
            HToNet.name = "HToNet";
            HToNet.type = "HostSystem";
            HToNet.path = "network";
            HToNet.skip = false;

            // Traversal through vmFolder branch
            TraversalSpec dcTovmf = new TraversalSpec();
            dcTovmf.name = "dcTovmf";
            dcTovmf.type = "Datacenter";
            dcTovmf.path = "vmFolder";
            dcTovmf.skip = false;

            // Recurse through each ComputeResource.
            SelectionSpec[] crSpecArray = new SelectionSpec[4];
            crSpecArray[0] = new SelectionSpec();
            crSpecArray[0].name = crToRp.name;

            crSpecArray[1] = new SelectionSpec();
            crSpecArray[1].name = crToH.name;

            crSpecArray[2] = new SelectionSpec();
            crSpecArray[2].name = HToDs.name;

            crSpecArray[3] = new SelectionSpec();
            crSpecArray[3].name = HToNet.name;
            
            // Recursion triggered for each Compute Resource
            crToRp.selectSet = rpSpecArray;

            // Recursion triggered to go into Compute Resource
            // Recursion triggered for each datacenter
            crToH.selectSet = crSpecArray;

            // Recursion triggered to start the host folder tree
            dcTodf.selectSet = crSpecArray;

            // Recursion triggered to recurse all host systems
            HToDs.selectSet = crSpecArray;

            // Recursion triggered to recurse all host systems
            HToNet.selectSet = crSpecArray;

            // Recursion into VM Folders
            SelectionSpec vmFolderTovm = new SelectionSpec();
            vmFolderTovm.name = "vmFolderTovm";

            TraversalSpec vmFolderTovmFolder = new TraversalSpec();
            vmFolderTovmFolder.name = "vmFolderTovmFolder";
            vmFolderTovmFolder.type = "Folder";
            vmFolderTovmFolder.path = "childEntity";
            vmFolderTovmFolder.skip = false;

            // Recursion control type for folders
            SelectionSpec[] tSpecArray = new SelectionSpec[2];
            tSpecArray[0] = vmFolderTovm;
            // vmFolderTovmFolder lists itself in its own selectSet, so folders nested at any depth
            // under a vmFolder are followed.
            tSpecArray[1] = vmFolderTovmFolder;

            vmFolderTovmFolder.selectSet = tSpecArray;
            dcTovmf.selectSet = tSpecArray;

            //
            // Return an array of SelectionSpec objects
            //
            SelectionSpec[] result = new SelectionSpec[4];
            // Only these four specs are passed as top-level selections. The others are reached
            // through the selectSet arrays above.
            result[0] = dcTodf;
            result[1] = dcTovmf;
            result[2] = crToRp;
            result[3] = crToH;
            return result;
        }

        /// <summary>
        /// This method retrieves the mo refs of the entities pointed to by the
        /// given ManagedObject for the given property.
        /// </summary>
        /// <param name="objMor"></param>
        /// <param name="propName"></param>
        /// <returns></returns>
        public ManagedObjectReference GetMoRefProp(
            ManagedObjectReference objMor,
            string propName)
        {
            // The cast throws InvalidCastException if the property holds something other than a
            // ManagedObjectReference. A null value gives null.
            return (ManagedObjectReference)GetDynamicProperty(objMor, propName);
         }

        /// <summary>
        /// This method creates an array of property spec (@see PropertySpec)
        /// from an array of type name and the property names under it.
        /// </summary>
        /// <param name="typeinfo"></param>
        /// <returns></returns>
        public PropertySpec[] BuildPropertySpecArray(
           string[][] typeinfo)
        {
            // Eliminate duplicates
            Hashtable tSpecMap = new Hashtable();
            // Every row needs at least two entries; a row of length one throws
            // IndexOutOfRangeException on [1].
            for (int ti = 0; ti < typeinfo.Length; ++ti)
            {
                PropertySpec pSpec = (PropertySpec)tSpecMap[typeinfo[ti][0]];
                List<string> pathSet = null;
                if(pSpec == null)
                {
                    pathSet = new List<string>();
                    // Only entry [1] of a row is read. Further entries, such as datastore and
                    // network in the HostSystem row, are not added.
                    pathSet.Add(typeinfo[ti][1]);
                    pSpec = new PropertySpec();
                    pSpec.type = typeinfo[ti][0];
                    pSpec.pathSet = pathSet.ToArray();
                    tSpecMap[typeinfo[ti][0]] = pSpec;
                }
                else
                {
                    // Each later row of a type already seen copies the paths into a new array with
                    // one more entry. Duplicate types are merged, but a property named twice for
                    // the same type stays twice.
                    ArrayList al = new ArrayList(pSpec.pathSet);
                    al.Add(typeinfo[ti][1]);
                    pSpec.pathSet = (string[])al.ToArray(typeof(string));
                }
            }

            // Create PropertySpecs
            ICollection c = tSpecMap.Values;
            PropertySpec[] propspecary = new PropertySpec[c.Count];
            int pi = 0;
            foreach (object o in c)
            {
                propspecary[pi++] =(PropertySpec) o;
            }
            return propspecary;
        }

        /// <summary>
        /// This method is used to retrieve a property from a mo ref.
        /// </summary>
        /// <param name="mor"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public Object GetDynamicProperty(
          ManagedObjectReference mor,
          string propertyName)
        {
            // This reads the first property of the first returned object. A null mor, or a reply
            // without objects or properties, makes the indexing throw instead of returning null.
            return GetObjectProperties(null, mor, new string[] { propertyName })[0].propSet[0].val;
        }
        /// <summary>
        /// This method can be used to retrieve a set of properties from a managed entity.
        /// </summary>
        /// <param name="collector"></param>
        /// <param name="mobj"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        public ObjectContent[] GetObjectProperties(ManagedObjectReference collector,
          ManagedObjectReference mobj, string[] properties)
        {
            if (mobj == null)
            {
                return null;
            }
            // A null collector falls back to the session's default property collector.
            if (collector == null)
            {
                collector = _sic.propertyCollector;
            }

            ObjectSpec oSpec = new ObjectSpec();
            oSpec.obj = mobj;
            oSpec.skip = false;

            PropertySpec pSpec = new PropertySpec();
            // The spec type comes from mobj.type, so the paths are resolved against the object's
            // own type.
            pSpec.type = mobj.type;
            pSpec.pathSet = properties;

            PropertyFilterSpec pfSpec = new PropertyFilterSpec();
            pfSpec.propSet = new PropertySpec[] { pSpec };
            pfSpec.objectSet = new ObjectSpec[] { oSpec };

            ObjectContent[] ocs = null;

            ocs = _service.RetrieveProperties(collector, new PropertyFilterSpec[] { pfSpec });
            

            return ocs;
        }

        /// <summary>
        /// Handle Updates for a single object.
        /// waits till expected values of properties to check are reached
        /// Destroys the ObjectFilter when done.
        /// </summary>
        /// <param name="objmor">MOR of the Object to wait for</param>
        /// <param name="filterProps">Properties list to filter</param>
        /// <param name="endWaitProps">
        /// Properties list to check for expected values
        /// these be properties of a property in the filter properties list
        /// </param>
        /// <param name="expectedVals">
        /// values for properties to end the wait
        /// </param>
        /// <returns>values of the filter properties, or null if the object was removed</returns>
        public object[] WaitForValues(
            ManagedObjectReference objmor,
            string[] filterProps,
            string[] endWaitProps,
            object[][] expectedVals)
        {
            // version string is initially empty
            Vim25Api.ManagedObjectReference filterSpecRef = null;
            // filterProps and endWaitProps must not be null. Their lengths fix the size of the
            // value arrays, and each value keeps the index of its property name.
            string version = string.Empty;
            object[] endVals = new object[endWaitProps.Length];
            object[] filterVals = new object[filterProps.Length];

            try
            {
                // Create a filter spec with the specified object mor, props etc
                PropertyFilterSpec filterSpec = new PropertyFilterSpec();
                ObjectSpec oSpec = new ObjectSpec();
                oSpec.obj = objmor;
                oSpec.skip = false;

                filterSpec.objectSet = new ObjectSpec[] { oSpec };
                filterSpec.propSet = new PropertySpec[] { new PropertySpec() };
                filterSpec.propSet[0].type = objmor.type;
                filterSpec.propSet[0].pathSet = filterProps;

                // Create a filter with the filter spec
                filterSpecRef = _service.CreateFilter(_sic.propertyCollector, filterSpec, true);

                bool reached = false;

                UpdateSet updateset = null;

                // Loop looking for updates till the state moves to Ready.
                // Wait options can specify explicit timeouts here
                while (!reached)
                {
                    // The first call passes an empty version and gets the full current values of
                    // the filter. Later calls pass the last version and get only the changes since
                    // then. A call that times out returns null, so the next call starts again from
                    // an empty version.
                    if (updateset == null)
                    {
                        version = string.Empty;
                    }
                    else
                    {
                        version = updateset.version;
                    }
                    
                    
                    var options = new WaitOptions();
                    // The 30 seconds bound each call only. The loop keeps waiting until an
                    // expected value is seen or the object leaves the filter.
                    options.maxWaitSeconds = 30;
                    options.maxWaitSecondsSpecified = true;
                    updateset = _service.WaitForUpdatesEx(_sic.propertyCollector, version,options );

                    // Make sure the stream has changes to process
                    if (hasUpdate(updateset))
                    {
                        if (updateset.filterSet != null)
                        {
                            for (int fi = 0; fi < updateset.filterSet.Length; ++fi)
                            {
                                PropertyFilterUpdate fu = updateset.filterSet[fi];
                                for (int oi = 0; oi < fu.objectSet.Length; ++oi)
                                {
                                    ObjectUpdate ou = fu.objectSet[oi];

                                    // If the object is not what we requested, skip it
                                    if (ou.obj.type != objmor.type || ou.obj.Value != objmor.Value)
                                    {
                                        continue;
                                    }

                                    // leave means the object no longer matches the filter, for
                                    // example after deletion. Null is returned, and the filter is
                                    // still destroyed.
                                    if(ou.kind == ObjectUpdateKind.leave)
                                    {
                                        return null;
                                    }

                                    if (ou.changeSet != null)
                                    {
                                        for (int ci = 0; ci < ou.changeSet.Length; ++ci)
                                        {
                                            PropertyChange pc = ou.changeSet[ci];
                                            // One change can belong to both lists, as info.state
                                            // does in WaitForTask, so it is written into both
                                            // arrays.
                                            UpdateValues(endWaitProps, endVals, pc);
                                            UpdateValues(filterProps, filterVals, pc);
                                        }
                                    }

                                    // Check if the expected values have been reached and
                                    // exit the loop if done
                                    // Also exit the WaitForUpdates loop if this is the case
                                    for (int chgi = 0; chgi < endVals.Length && !reached; ++chgi)
                                    {
                                        for (int vali = 0; vali < expectedVals.Length && !reached; ++vali)
                                        {
                                            object expctdval = expectedVals[vali][chgi];
                                            reached = expctdval == endVals[chgi] || (int)(endVals[chgi]) == (int)expctdval;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (!reached)
                {
                    return null;
                }
            }
            
            finally
            {
                if (filterSpecRef != null)
                {
                    _service.DestroyPropertyFilter(filterSpecRef);
                }
            }

            // Values come back in filterProps order. An entry the server never reported stays
            // null.
            return filterVals;
        }

        /// <summary>
        /// Handle Updates for a single object.
        /// waits till expected values of properties to check are reached
        /// Destroys the ObjectFilter when done.
        /// </summary>
        /// <param name="objmor">MOR of  the Object to wait for</param>
        /// <param name="filterProps">Properties list to filter</param>
        /// <param name="endWaitProps">
        /// Properties list to check for expected values.
        /// These be properties of a property in the filter properties list
        /// </param>
        /// <param name="expectedVals">values for properties to end the wait</param>
        /// <returns>values of the filter properties, or null if the object was removed</returns>
        public object[] WaitForValuesEx(
          ManagedObjectReference objmor,
          string[] filterProps,
          string[] endWaitProps,
          object[][] expectedVals)
        {
            // version string is initially empty
            Vim25Api.ManagedObjectReference filterSpecRef = null;
            // These are the same steps as WaitForValues. WaitForTask uses this variant, so a
            // change here affects every task wait.
            string version = string.Empty;
            object[] endVals = new object[endWaitProps.Length];
            object[] filterVals = new object[filterProps.Length];

            try
            {
                // Create a filter spec with the specified object mor, props etc
                PropertyFilterSpec filterSpec = new PropertyFilterSpec();
                ObjectSpec oSpec = new ObjectSpec();
                oSpec.obj = objmor;
                oSpec.skip = false;

                filterSpec.objectSet = new ObjectSpec[] { oSpec };
                filterSpec.propSet = new PropertySpec[] { new PropertySpec() };
                filterSpec.propSet[0].type = objmor.type;
                filterSpec.propSet[0].pathSet = filterProps;

                // Create a filter with the filter spec
                filterSpecRef = _service.CreateFilter(_sic.propertyCollector, filterSpec, true);

                bool reached = false;

                UpdateSet updateset = null;

                // Loop looking for updates till the state moves to Ready.
                // Wait options can specify explicit timeouts here
                while (!reached)
                {
                    if (updateset == null)
                    {
                        version = string.Empty;
                    }
                    else
                    {
                        version = updateset.version;
                    }

                    var options = new WaitOptions();
                    options.maxWaitSeconds = 30;
                    options.maxWaitSecondsSpecified = true;
                    // Each call returns after at most 30 seconds. A null result restarts from an
                    // empty version on the next pass.
                    updateset = _service.WaitForUpdatesEx(_sic.propertyCollector, version, options);

                    // Make sure the stream has changes to process
                    if (hasUpdate(updateset))
                    {
                        if (updateset.filterSet != null)
                        {
                            for (int fi = 0; fi < updateset.filterSet.Length; ++fi)
                            {
                                PropertyFilterUpdate fu = updateset.filterSet[fi];
                                for (int oi = 0; oi < fu.objectSet.Length; ++oi)
                                {
                                    ObjectUpdate ou = fu.objectSet[oi];

                                    // If the object is not what we requested, skip it
                                    if (ou.obj.type != objmor.type || ou.obj.Value != objmor.Value)
                                    {
                                        continue;
                                    }

                                    if (ou.kind == ObjectUpdateKind.leave)
                                    {
                                        return null;
                                    }

                                    if (ou.changeSet != null)
                                    {
                                        for (int ci = 0; ci < ou.changeSet.Length; ++ci)
                                        {
                                            PropertyChange chg = ou.changeSet[ci];
                                            UpdateValues(endWaitProps, endVals, chg);
                                            UpdateValues(filterProps, filterVals, chg);
                                        }
                                    }

                                    // Check if the expected values have been reached and
                                    // exit the loop if done
                                    // Also exit the WaitForUpdates loop if this is the case
                                    for (int chgi = 0; chgi < endVals.Length && !reached; ++chgi)
                                    {
                                        for (int vali = 0; vali < expectedVals.Length && !reached; ++vali)
                                        {
                                            reached = expectedVals[vali][chgi] == endVals[chgi] || (int)expectedVals[vali][chgi] == (int)endVals[chgi];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                 if (!reached)
                {
                    return null;
                }
            }

            finally
            {
                if (filterSpecRef != null)
                {
                    _service.DestroyPropertyFilter(filterSpecRef);
                }
            }

            return filterVals;
        }

        /// <summary>
        /// Waits for a task to complete.
        /// This method ignores the result of the task.
        /// </summary>
        /// <param name="taskmor">MOR of the Task</param>
        /// <returns>the state of the task after completion</returns>
        public string WaitForTask(ManagedObjectReference taskmor)
        {
            // The task's result is discarded; only the final state is returned.
            object resultObj = null;
            return WaitForTask(taskmor, ref resultObj);
        }

        /// <summary>
        /// Waits for a task to complete.
        /// This method returns the result as an object. When the task is successful
        /// the result is set as the result object on return. When the task fails, the
        /// result contains the fault.
        /// </summary>
        /// <param name="taskmor">MOR of the Task to wait for</param>
        /// <param name="resultObj">result object</param>
        /// <returns>state of the task after it completes execution</returns>
        public String WaitForTask(ManagedObjectReference taskmor, ref object resultObj)
        {
            // The returned array follows the first list: [0] info.state, [1] info.error, [2]
            // info.result. Only info.state is checked to end the wait.
            object[] result = WaitForValuesEx(taskmor,
               new string[]{"info.state", "info.error", "info.result"}, 
               new string[]{"info.state"},
               new object[][]{ new object[]{ TaskInfoState.success },
                    new object[]{ TaskInfoState.error }});

            if(result == null)
            {
                // This text is returned instead of a state name when the task object leaves the
                // filter, so callers comparing against state names do not match it.
                return "principle object was removed";
            }

            // resultObj receives info.result; info.error at [1] is not passed out.
            resultObj = result[2];
            // Convert.ToString on a boxed TaskInfoState gives the member name, such as "success"
            // or "error".
            return Convert.ToString(result[0]);
        }

        /// <summary>
        /// Processes the updates for both single object and multiple objects.
        /// It checks whether all the properties are present (i.e all the properties
        /// which needs to be monitored) and sets the temporary copy to it's values.
        /// </summary>
        /// <param name="props"></param>
        /// <param name="vals"></param>
        /// <param name="propchg"></param>
        protected void UpdateValues(string[] props, object[] vals, PropertyChange propchg)
        {
            for (int findi = 0; findi < props.Length; ++findi)
            {
                // Matching is by substring: the prop "info.state" matches a change named
                // "info.state", and a prop "info" would also match it. LastIndexOf(string) uses
                // the current culture.
                if (propchg.name.LastIndexOf(props[findi]) >= 0)
                {
                    if (propchg.op == PropertyChangeOp.remove)
                    {
                        // A removed property is stored as an empty string, not null.
                        vals[findi] = string.Empty;
                    }
                    else
                    {
                        vals[findi] = propchg.val;
                    }
                }
            }
        }

        /// <summary>
        /// Check to see if WaitForUpdates() API returned any updates to process.
        /// This method is needed because WaitForUpdates() can return an empty
        /// UpdatesSet object.
        /// The initial version should be and empty string.
        /// </summary>
        /// <param name="updateset"></param>
        /// <returns></returns>
        bool hasUpdate(UpdateSet updateset)
        {
            // If no updates, return false
            if (updateset == null)
            {
                // WaitForUpdatesEx returns null when the wait times out with no changes.
                return false;
            }

            // If the returned update doesn't have a new version, return false
            // Note: even when no update is available, WaitForUpdates() will still
            // return an object with the version it was initially called with.
            string version = updateset.version;
            // A missing version means there is nothing to apply.
            if (string.IsNullOrEmpty(version))
            {
                return false;
            }

            // If the update has a filter set but that filter set does not have an
            // object set, return false
            // Note: when filters are created they are initalized with empty objectSet
            // and propSet members. Any returned updateset will skip such filter sets
            // because they cannot have any updates.
            PropertyFilterUpdate[] fSet = updateset.filterSet;
            if (fSet != null)
            {
                for (int findx = 0; findx < fSet.Length; ++findx)
                {
                    PropertyFilterUpdate fu = fSet[findx];
                    ObjectUpdate[] oSet = fu.objectSet;
                    // One filter with a non-null objectSet is enough to report an update.
                    if (oSet != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion
    }
}
