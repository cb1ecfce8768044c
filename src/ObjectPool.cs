/*
 * Recycles components of type T instead of instantiating every time. Create pops a parked instance
 * or instantiates the prefab given to SetOriginal, then calls Init; Pool calls Sleep and pushes
 * the instance back. The stack and the prefab are static, so each closed ObjectPool<T> has one
 * pool shared by all its instances, and SetOriginal must run before the first Create on an empty
 * pool.
 */
using System.Collections.Generic;

/// <summary>
/// オブジェクトプール実装
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class ObjectPool<T> : UnityEngine.MonoBehaviour {

    // 生成を数を保存するスタック
    private static System.Collections.Generic.Stack<T> mObjPool = new System.Collections.Generic.Stack<T>();

    // 生成するオブジェクト（プレハブ)
    private static UnityEngine.GameObject mOriginal;


    /// <summary>
    /// オブジェクト初期化
    /// </summary>
    public abstract void Init();

    /// <summary>
    /// オブジェクトを一度スリープ状態にする
    /// </summary>
    public abstract void Sleep();

    /// <summary>
    /// 生成するオブジェクトをセットする
    /// </summary>
    public static void SetOriginal(UnityEngine.GameObject origin)
    {
        mOriginal = origin;
    }

    /// <summary>
    /// オブジェクト生成
    /// </summary>
    public static T Create()
    {
        T obj;

        if (mObjPool.Count > 0)
        {
            obj = Pop();
        }
        else
        {
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(mOriginal);
            obj = go.GetComponent<T>();
        }

        (obj as ObjectPool<T>).Init();
        
        return obj;
    }

    /// <summary>
    /// プールにオブジェクトがあるとき、そのオブジェクトを取り出します。
    /// </summary>
    private static T Pop()
    {
        return mObjPool.Pop();
    }

    /// <summary>
    /// オブジェクトをプールに登録する
    /// </summary>
    public static void Pool(T obj)
    {
        (obj as ObjectPool<T>).Sleep();
        mObjPool.Push(obj);
    }

    /// <summary>
    /// オブジェクトプールのリストをクリアする
    /// </summary>
    public static void Clear()
    {
        // Only drops the stack's references; the parked GameObjects are not destroyed.
        mObjPool.Clear();
    }

    /// <summary>
    /// オブジェクトプールのリストのカウントを取る
    /// </summary>
    /// <returns></returns>
    public static int Count()
    {
        return mObjPool.Count;
    }
}
