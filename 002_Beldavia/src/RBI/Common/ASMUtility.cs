/*
 * Drives the Asset Strategy Management client library through reflection, so this code compiles
 * without a reference to it. The first constructor call loads that assembly into a static field
 * shared by all instances, and each constructor then looks up the AssetStrategy, Action and
 * FailureRisk types by full name. The other instance methods find a static CreateNew or
 * LoadExisting method on one of those types, invoke it, and read properties such as Entity, ID or
 * ProposedActions from the returned object. IsASMInstalled is static and can be called before any
 * instance exists.
 */
using System;
using System.Reflection;

using Beldavia.Core.DataManager;
using Beldavia.Core;
using Beldavia.Core.InstalledModuleManager.Client;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.RBI.Common
{
    public class ASMUtility
    {
        #region Consts

        /// <summary>
        /// Module name compared exactly, case included, with each installed module's name in
        /// IsASMInstalled.
        /// </summary>
        private const string ASM = "Asset Strategy Management";

        #endregion Consts

        #region Statics

        /// <summary>
        /// Static flags shared by all instances; IsASMInstalled scans only while _checked is false,
        /// and once a match sets _installed to true nothing here resets it.
        /// </summary>
        private static bool _checked;
        private static bool _installed;
        /// <summary>
        /// Set by the first constructor that finds it null and reused by later instances.
        /// </summary>
        private static Assembly _managementClient;

        #endregion Statics

        #region Fields
        EntitySession _session;
        Type _assetStrategyType;
        Type _actionType;
        private Type _failureRiskType;


        /// <summary>
        /// Display name of the ASM assembly; {0} receives this assembly's version, so the ASM
        /// assembly must carry the same version number.
        /// </summary>
        private string assemblyName = "Beldavia.AssetStrategyManagement, Version={0}, Culture=neutral, PublicKeyToken=768f6db7a5d922db, processorArchitecture = MSIL";

        #endregion Fields

        #region Constructor
        /// <summary>
        /// The session is kept for the CreateNew and LoadExisting calls. Assembly.GetType returns
        /// null for a name not found in the assembly, and the later reflection calls on that type
        /// then fail.
        /// </summary>
        public ASMUtility(EntitySession session)
        {
            if (_managementClient == null)
            {
                LoadASMClient();
            }

            _session = session;

            //get Type of AssetStrategy
            _assetStrategyType = _managementClient.GetType("Beldavia.ASM.Management.Client.AssetStrategy");

            //get Type of Action
            _actionType = _managementClient.GetType("Beldavia.ASM.Management.Client.Action");

            //get Type of FailureRisk
            _failureRiskType = _managementClient.GetType("Beldavia.ASM.Management.Client.FailureRisk");
        }
        #endregion Constructor

	#region Methods
	private void LoadASMClient()
        {
            _managementClient = Assembly.Load(string.Format(assemblyName, GetType().Assembly.GetName().Version.ToString()));
        }

        public static bool IsASMInstalled(ApplicationUser user)
        {
          
            if (!_checked)
            {
                InstalledModuleManager client = new InstalledModuleManager(user);

                foreach (InstalledModule module in client.Modules)
                {
                    if (module.Name == ASM)
                    {
                        _installed = true;
                        break;
                    }
                }
            }
            return _installed;

        }

        /// <summary>
        /// Calls the static AssetStrategy.CreateNew(EntitySession, string, string) with the stored
        /// session and two empty strings, then returns the new object's Entity. Exceptions raised
        /// inside invoked methods reach the catch wrapped in TargetInvocationException.
        /// </summary>
        public Entity CreateAssetStrategy()
        {
            try
            {
                //load method CreateNew in assetStrategy
                MethodInfo  methodInfoAssetStrategy = _assetStrategyType.GetMethod("CreateNew", new Type[] { typeof(EntitySession), typeof(string), typeof(string) });

                //invoke method CreateNew to create asset strategy
                object objAssetStrategy = methodInfoAssetStrategy.Invoke(null, new object[] { _session, string.Empty, string.Empty });

                //get the entity record
                PropertyInfo propertyInfoEntity = _assetStrategyType.GetProperty("Entity");
                MethodInfo methodInfoEntity = propertyInfoEntity.GetGetMethod();
                Entity _entity = (Entity)methodInfoEntity.Invoke(objAssetStrategy, new Object[] { });

                return _entity;
              
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads both wrappers from their entities, then asks the strategy's ProposedActions
        /// collection to Find entries whose Key equals the action's key. The action is added and
        /// the strategy saved only when Count is zero, so a second call with the same pair adds
        /// nothing and writes nothing.
        /// </summary>
        public void AddActionToStrategy(Entity strategy, Entity action)
        {
            try
            {
                MethodInfo methodInfoAssetStrategy = _assetStrategyType.GetMethod("LoadExisting", new Type[] { typeof(Entity)});
                object objAssetStrategy = methodInfoAssetStrategy.Invoke(null, new object[] { strategy});

                MethodInfo methodInfoAction = _actionType.GetMethod("LoadExisting", new Type[] {typeof(Entity)});
                object objAction = (object)methodInfoAction.Invoke(null, new object[] { action });

                //invoke property ProposedActions in assetStrategy
                PropertyInfo propertyProposedoActions = _assetStrategyType.GetProperty("ProposedActions");
                MethodInfo methoGetProposedActions = propertyProposedoActions.GetGetMethod();
                object objProposedActions = methoGetProposedActions.Invoke(objAssetStrategy, new object[] { });

                //get type of ProposedActions
                Type proposedActionsType = objProposedActions.GetType();

                //get type of ActionProperty
                Type actionPropertyType = _managementClient.GetType("Beldavia.ASM.Management.Client.ActionCollection+ActionProperty");

                //get the key property in the APLM
                FieldInfo fieldInfoFindProperty= actionPropertyType.GetField("Key", BindingFlags.Static | BindingFlags.Public);

                //get type casting
                object fieldProperty = (object)Enum.Parse(actionPropertyType, fieldInfoFindProperty.Name);

                //call method Find to get the action collection
                MethodInfo methodInvokeFind = proposedActionsType.GetMethod("Find", new Type[] {actionPropertyType, typeof(object)});
                object objActionCollection = methodInvokeFind.Invoke(objProposedActions, new object[] { fieldProperty, ((DataRecord)action).Key });

                //get Count in the APLM
                PropertyInfo proopertyFindCount = proposedActionsType.GetProperty("Count");
                // The Count getter is taken from the ProposedActions type and invoked on Find's
                // result, so this relies on Find returning that same collection type.
                MethodInfo methodGetCounttype = proopertyFindCount.GetGetMethod();
                int actionCount = (int)methodGetCounttype.Invoke(objActionCollection, new object[] { });

                if (actionCount == 0)
                {
                    //get method Add in the ActionCollection
                    MethodInfo methodInvokeAdd = proposedActionsType.GetMethod("Add", new Type[] { _actionType });
                    methodInvokeAdd.Invoke(objProposedActions, new object[] { objAction});

                    //call method Save 
                    MethodInfo methodInfoSave = _assetStrategyType.GetMethod("Save", new Type[] { });
                    methodInfoSave.Invoke(objAssetStrategy, new object[] { });
                }
    
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls the static Action.CreateNew(EntitySession) and returns the Entity of the new
        /// action.
        /// </summary>
        public Entity CreateAction()
        {
            try
            {
                //load method CreateNew in action
                MethodInfo methodInfoAction = _actionType.GetMethod("CreateNew", new Type[] { typeof(EntitySession) });

                //invoke method CreateNew to create action
                object objAction = methodInfoAction.Invoke(null, new object[] { _session });

                //get the entity record
                PropertyInfo propertyInfoEntity = _actionType.GetProperty("Entity");
                MethodInfo methodInfoEntity = propertyInfoEntity.GetGetMethod();

                Entity _entity = (Entity)methodInfoEntity.Invoke(objAction, new Object[] { });

                return _entity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern as CreateAction, against the FailureRisk type looked up in the constructor.
        /// </summary>
        public Entity CreateFailureRisk()
        {
            try
            {
                //load method CreateNew in action
                MethodInfo methodInfoFailureRisk = _failureRiskType.GetMethod("CreateNew", new Type[] { typeof(EntitySession) });

                //invoke method CreateNew to create action
                object objFailureRisk = methodInfoFailureRisk.Invoke(null, new object[] { _session });

                //get the entity record
                PropertyInfo propertyInfoEntity = _failureRiskType.GetProperty("Entity");
                MethodInfo methodInfoEntity = propertyInfoEntity.GetGetMethod();

                Entity _entity = (Entity)methodInfoEntity.Invoke(objFailureRisk, new Object[] { });

                return _entity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns 0 when the loaded action's AssetStrategy property is null, so callers read 0 as
        /// no strategy.
        /// </summary>
        public long GetAssetStrategyKeyFromAction(Entity action)
        {
            //get the entity record
            MethodInfo methodInfoAction = _actionType.GetMethod("LoadExisting", new Type[] { typeof(Entity) });
            object objectAction = methodInfoAction.Invoke(null, new object[] { action });

            PropertyInfo propertyInfoAssetStrategy = _actionType.GetProperty("AssetStrategy");
            MethodInfo methodInfoAssetStratrgy = propertyInfoAssetStrategy.GetGetMethod();
            object objectAssetStrategy = methodInfoAssetStratrgy.Invoke(objectAction, new Object[] { });

            if (objectAssetStrategy != null)
            {
                PropertyInfo propertyInfoEntity = _assetStrategyType.GetProperty("Entity");
                MethodInfo methodInfoEntity = propertyInfoEntity.GetGetMethod();
                Entity _entity = (Entity)methodInfoEntity.Invoke(objectAssetStrategy, new Object[] { });


                return ((DataRecord)_entity).Key;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Loads the strategy through the LoadExisting(ApplicationUser, long) overload with the
        /// session's user rather than the session, and returns its ID string.
        /// </summary>
        public string GetAssetStrategyID(long strategyKey)
        {
            //get the entity record
            MethodInfo methodInfoAssetStrategy = _assetStrategyType.GetMethod("LoadExisting", new Type[] { typeof(ApplicationUser), typeof(long) });
            object objectAssetStrategy = methodInfoAssetStrategy.Invoke(null, new object[] { _session.User, strategyKey });


            PropertyInfo propertyInfoID = _assetStrategyType.GetProperty("ID");
            MethodInfo methodInfoID = propertyInfoID.GetGetMethod();
            return (string)methodInfoID.Invoke(objectAssetStrategy, new Object[] { });
        }

        /// <summary>
        /// Same loading path as GetAssetStrategyID; the property value is unboxed to bool, so
        /// IsRBIBasedStrategy must be a bool property.
        /// </summary>
        public bool GetAssetStrategyIsRBIBasedStrategy(long strategyKey)
        {
            //get the entity record
            MethodInfo methodInfoAssetStrategy = _assetStrategyType.GetMethod("LoadExisting", new Type[] { typeof(ApplicationUser), typeof(long) });
            object objectAssetStrategy = methodInfoAssetStrategy.Invoke(null, new object[] { _session.User, strategyKey });


            PropertyInfo propertyInfoID = _assetStrategyType.GetProperty("IsRBIBasedStrategy");
            MethodInfo methodInfoID = propertyInfoID.GetGetMethod();
            return (bool)methodInfoID.Invoke(objectAssetStrategy, new Object[] { });
        }

        /// <summary>
        /// True when the strategy's MasterTemplate property holds any object and false when it is
        /// null; the template itself is not examined.
        /// </summary>
        public bool GetAssetStrategyIsMasterTemplate(long strategyKey)
        {
            //get the entity record
            MethodInfo methodInfoAssetStrategy = _assetStrategyType.GetMethod("LoadExisting", new Type[] { typeof(ApplicationUser), typeof(long) });
            object objectAssetStrategy = methodInfoAssetStrategy.Invoke(null, new object[] { _session.User, strategyKey });


            PropertyInfo propertyInfoID = _assetStrategyType.GetProperty("MasterTemplate");
            MethodInfo methodInfoID = propertyInfoID.GetGetMethod();
            object objMasterTemplate = methodInfoID.Invoke(objectAssetStrategy, new Object[] { });

            if (objMasterTemplate == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the action wrapper from the given entity and returns the key of the wrapper's own
        /// Entity.
        /// </summary>
        public long GetActionKey(Entity action)
        {
            //get the entity record
            MethodInfo methodInfoAction = _actionType.GetMethod("LoadExisting", new Type[] { typeof(Entity) });
            object objectAction = methodInfoAction.Invoke(null, new object[] { action });

            PropertyInfo propertyInfoEntity = _actionType.GetProperty("Entity");
            MethodInfo methodInfoEntity = propertyInfoEntity.GetGetMethod();
            Entity _entity = (Entity)methodInfoEntity.Invoke(objectAction, new Object[] { });

            return ((DataRecord)_entity).Key;
        }

        /// <summary>
        /// Unlike the strategy lookups, this overload loads the action through
        /// LoadExisting(EntitySession, long) with the stored session.
        /// </summary>
        public string GetActionID(long actionKey )
        {
            //get the entity record
            MethodInfo methodInfoAction = _actionType.GetMethod("LoadExisting", new Type[] { typeof(EntitySession), typeof(long) });
            object objectAction = methodInfoAction.Invoke(null, new object[] { _session, actionKey });


            PropertyInfo propertyInfoID = _actionType.GetProperty("ID");
            MethodInfo methodInfoID = propertyInfoID.GetGetMethod();
            return (string)methodInfoID.Invoke(objectAction, new Object[] { });
        }

        /// <summary>
        /// Same result as the key overload, but loads the action from an existing entity via
        /// LoadExisting(Entity).
        /// </summary>
        public string GetActionID(Entity action)
        {
            //get the entity record
            MethodInfo methodInfoAction = _actionType.GetMethod("LoadExisting", new Type[] { typeof(Entity) });
            object objectAction = methodInfoAction.Invoke(null, new object[] { action });

            PropertyInfo propertyInfoID = _actionType.GetProperty("ID");
            MethodInfo methodInfoID = propertyInfoID.GetGetMethod();
            return (string)methodInfoID.Invoke(objectAction, new Object[] { });
        }

        #endregion Method

       
    }
}
