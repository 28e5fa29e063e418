/*
 * Unity entry component that, on Awake, sets logging, sets up resources, starts the state machine
 * and initialises every data model found by reflection, then drives ModelSystem each frame.
 * DestroyModels resets the same set of models by tearing each one down and initialising it again.
 */
using Framework;
using System.Reflection;
using UnityEngine;

public class GameManager : SingletonBehaviour<GameManager>
{
    public bool enableBundle;//是否开启bundle
    public bool enableGM;//是否开启GM工具
    public bool enableGuide;//是否开启新手引导
    public bool enableReporter;//是否开启BUG录制分享工具
    public bool enableLog;//是否开启log日志输出
    
    void Awake()
    {
        Debug.unityLogger.logEnabled = enableLog;
        
        SingletonTemplate<ResourceManager>.inst.Init(GetResourceLoader());

        // GameStateManager.Init enters its first state during this call, before any model below
        // has run Init.
        GameStateManager.inst.Init();
        
        //初始化所有数据模型
        var types = System.Reflection.Assembly.GetExecutingAssembly().GetTypes();
        foreach (var type in types)
        {
            if (type.BaseType == null)
                continue;
            if (type.BaseType.IsGenericType == false)
                continue;
            // Only classes that derive directly from a closed ModelBase<T> match; a class deriving
            // from such a model is skipped.
            if (type.BaseType.GetGenericTypeDefinition() != typeof(ModelBase<>))
                continue;

            var method = type.GetMethod("Init");
            // inst is looked up two levels up, on the base class of ModelBase<T>; if that class
            // has no public static inst, property is null and Awake throws.
            PropertyInfo property = type.BaseType.BaseType.GetProperty("inst", BindingFlags.Static | BindingFlags.Public);
            var obj = property.GetGetMethod().Invoke(null, null);
            method.Invoke(obj, null);
        }
        
        if (!enableReporter)
        {
            Reporter reporter = GameObject.FindObjectOfType<Reporter>();
            if(reporter != null)
                GameObject.Destroy(reporter);
        }
    }
    
    public void DestroyModels()
    {
        //重置所有数据模型
        var types = System.Reflection.Assembly.GetExecutingAssembly().GetTypes();
        foreach (var type in types)
        {
            if (type.BaseType == null)
                continue;
            if (type.BaseType.IsGenericType == false)
                continue;
            if (type.BaseType.GetGenericTypeDefinition() != typeof(ModelBase<>))
                continue;

            PropertyInfo property = type.BaseType.BaseType.GetProperty("inst", BindingFlags.Static | BindingFlags.Public);
            var obj = property.GetGetMethod().Invoke(null, null);
            type.GetMethod("OnDestory").Invoke(obj, null);
            
            // inst is read again after OnDestory, so Init runs on whatever instance the property
            // returns at that point.
            obj = property.GetGetMethod().Invoke(null, null);
            type.GetMethod("Init").Invoke(obj, null);
        }
    }

    void Update()
    {
        SingletonTemplate<ModelSystem>.inst.Update();
    }

    IResourceLoader GetResourceLoader()
    {
        IResourceLoader loader;
        if (enableBundle)
            loader = new ResourceLoader(Const.ASSET_BUNDLE_ROOT_PATH);
        else
            loader = new ResourceLoader(Const.ASSET_BUNDLE_ROOT_PATH);
        return loader;
    }
}
