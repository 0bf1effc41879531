/*
 * Keeps inactive GameObjects in per-name lists so items can be reused instead of rebuilt. Allocate
 * and the two AllocateAB overloads share one path: register the name, take the longest-idle
 * instance if there is one, otherwise build a new one from a Resources prefab or from an asset
 * bundle read by a coroutine. Recycle deactivates an instance, resets it by tag and appends it to
 * the list keyed by its GameObject name. That name, set when the instance is created, must stay
 * unchanged until recycling. New instances are parented under one shared scene object.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace MVCS
{
    /// <summary>
    /// 对象池
    /// </summary>
    public class ObjectPool
    {
        /// <summary>
        /// 对象池 连接各个物品
        /// </summary>
        private Transform mPrivateParent;

        /// <summary>
        /// Maps an item name to its idle instances. A key with an empty list means the name is
        /// known but no idle instance is available. Recycle adds to the end of a list and the
        /// allocate methods take from the front.
        /// </summary>
        public Dictionary<string, List<GameObject>> mPoolCatchDict = new Dictionary<string, List<GameObject>>();

        //当前控制容器
        public Transform mParent
        {
            get
            {
                // Unity's overloaded bool test makes this true both before first use and after the
                // cached container has been destroyed, so a scene reload leads to a fresh lookup
                // or creation.
                if (!mPrivateParent)
                {
                    //查找是否 已经有 对象池
                    GameObject found = GameObject.Find("ObjectPool");
                    // GameObject.Find only returns active objects, so an inactive container named
                    // ObjectPool is not found and a second one is created.
                    Transform objectPool = found ? found.transform : null;
                    //如果没有则自己创建
                    if (!objectPool)
                    {
                        GameObject obj = new GameObject { name = "ObjectPool" };
                        objectPool = obj.transform;
                        objectPool.position = Vector3.zero;
                    }
                    mPrivateParent = objectPool;
                }
                return mPrivateParent;
            }
        }

        /// <summary>
        /// 从对象池 取得物品
        /// </summary>
        /// <param name="itemName">物品名称</param>
        /// <returns></returns>
        public GameObject Allocate(string itemName)
        {
            // In 2D mode, allocating anything other than the background enables the 2D panel
            // buttons. This runs before the pool lookup, so it happens even if creation later
            // yields nothing.
            if (PublicAttribute.mDimension == EnumController.Dimension.TWO && !itemName.Equals("Background"))
            {
                Singleton<ControllerManager>.Instance.view.twoDUIPanel.SetButtonInteractable(true);
            }
            //物品实例
            GameObject itemGo = null;
            //物品未创建
            if (!mPoolCatchDict.ContainsKey(itemName))
            {
                // Registers an empty list and calls itself again. The second call finds the key
                // and goes to the creation branch, so the recursion is only one level deep.
                AddItemPoolDict(itemName);
                return Allocate(itemName);
            }
            //物品为空闲状态
            if (mPoolCatchDict[itemName].Count > 0)
            {
                //取出物品实例(出栈)
                Debug.Log("从对象池取得GameObject 出栈:" + itemName + " DictCount:" + mPoolCatchDict[itemName].Count);
                // Index 0 is the longest-idle instance, since Recycle appends to the end. Remove
                // with that same reference drops the first match, which is index 0.
                itemGo = mPoolCatchDict[itemName][0];
                //将实例从空闲对象池中删除
                mPoolCatchDict[itemName].Remove(mPoolCatchDict[itemName][0]);
                // Reused instances only get their scale reset here. Otherwise they keep the parent
                // and transform left by StartObj at recycling.
                resetData(itemGo);
                GameObjectExpansion.Show(itemGo);
            }
            else
            {
                Debug.Log("对象池新建GameObject:" + itemName);
                //创建
                itemGo = Create(itemName);
                // Freshly built instances get an ItemData record marked as not from an asset
                // bundle, with null paths. Reused instances keep the record made when they were
                // created.
                RecordData(itemGo);
                GameObjectExpansion.Show(itemGo);
            }
            return itemGo;
        }


        /// <summary>
        /// 实例化子物体
        /// </summary>
        /// <param name="itemName">子物体名称</param>
        /// <returns></returns>
        public GameObject Create(string itemName)
        {
            //prefab 路径
            string itemPath = "Prefabs/Item/" + itemName;
            //调用资源加载函数 加载Prefab资源
            GameObject itemPrefab = Resources.Load<GameObject>(itemPath);
            // Returns null when there is no prefab with this name under Resources/Prefabs/Item.
            if (!itemPrefab) return null;
            //根據Prefab實例化 對象
            GameObject newItem = UnityEngine.Object.Instantiate(itemPrefab);
            // Replacing Instantiate's clone suffix with the bare item name matters because Recycle
            // uses the name as the pool key.
            newItem.name = itemName;
            newItem.transform.SetParent(mParent);

            return newItem;
        }
        //保存数据到实例上
        void RecordData(GameObject obj, bool isAB = false, string abPath = null, string urlPaht = null)
        {
            if (!obj)
            {
                return;
            }

            ItemData item = null;
            // Reuses an ItemData component already on the object, or adds one if there is none.
            if (obj.GetComponent<ItemData>())
            {
                item = obj.GetComponent<ItemData>();
            }
            else
            {
                item = obj.AddComponent<ItemData>();
            }
            //记录
            item.recordData();

            item.IsAB = isAB;
            item.AbPath = abPath;
            item.UrlPaht = urlPaht;
        }

        void resetData(GameObject obj)
        {
            if (!obj)
            {
                return;
            }

            ItemData item = obj.GetComponent<ItemData>();
            // Characters keep their scale on reuse; any other item carrying ItemData goes back to
            // scale one.
            if (item && obj.tag != "Charactor")
            {
                obj.transform.localScale = Vector3.one;

            }
        }

        /// <summary>
        /// 从对象池 取得物品
        /// </summary>
        /// <param name="abName">物品名称</param>
        /// <returns></returns>
        public GameObject AllocateAB(string abName, string resourcePath, string urlPath, Action<GameObject> action)
        {
            // Keeps the text before the first dot as the pool key, so "chair.ab" and "chair" share
            // one list. The stripped name is also what the recursive call receives.
            abName = abName.Split(new char[] { '.' })[0];
            Debug.LogError("单个物品：" + abName);
            //物品实例
            GameObject itemGo = null;
            //物品未创建
            if (!mPoolCatchDict.ContainsKey(abName))
            {
                AddItemPoolDict(abName);
                return AllocateAB(abName, resourcePath, urlPath, action);
            }
            //物品为空闲状态
            if (mPoolCatchDict[abName].Count > 0)
            {
                //取出物品实例(出栈)
                Debug.Log("从对象池取得GameObject 出栈:" + abName + " DictCount:" + mPoolCatchDict[abName].Count);
                itemGo = mPoolCatchDict[abName][0];
                //将实例从空闲对象池中删除
                mPoolCatchDict[abName].Remove(mPoolCatchDict[abName][0]);
                resetData(itemGo);
                GameObjectExpansion.Show(itemGo);
                if (action != null) action(itemGo);
            }
            else
            {
                //创建物品，只是用原物品的实例，修改名字
                string url = "file:///" + resourcePath;
                Debug.LogError("url::" + url);
                // On this path itemGo is still null when the method returns, because the bundle is
                // loaded later by a coroutine on the ControllerManager. Callers get the instance
                // only through action, and nothing runs if the load reports an error.
                Singleton<ControllerManager>.Instance.StartCoroutine(this.LoadFromDownload(url, (WWW www) =>
                {
                    AssetBundle ab = www.assetBundle;

                    GameObject gameObject = null;

                    // The first asset listed in the bundle is taken as the item. If that is not a
                    // GameObject, the asset named after the bundle is tried instead.
                    gameObject = ab.LoadAsset(ab.GetAllAssetNames()[0]) as GameObject;

                    //这一步判断防止为空时报错
                    if (null == gameObject)
                    {
                        gameObject = ab.LoadAsset(ab.name) as GameObject;
                    }

                    itemGo = Singleton<ControllerManager>.Instance.NewInstantiate(gameObject);
                    GameObjectExpansion.Show(itemGo);
                    // Named with the stripped key so that Recycle returns it to the same list.
                    itemGo.name = abName;
                    itemGo.transform.SetParent(mParent);
                    RecordData(itemGo, true, resourcePath, urlPath);

                    if (action != null) action(itemGo);

                    // Unload(false) frees the bundle data but leaves the instantiated object and
                    // the assets it uses loaded.
                    ab.Unload(false);
                }));

            }
            return itemGo;
        }

        public void ChildSetInfo(JsonData json, Transform itemGo)
        {
            // Runs only when the JSON has childData and at least two ItemStatesControl components
            // are found. GetComponentsInChildren includes the root itself, so the root can count
            // as one of the two.
            if (StringUtils.CheckContains(json, "childData") && itemGo.GetComponentsInChildren<ItemStatesControl>().Length > 1)
            {
                //重置信息
                Transform[] childTrans = itemGo.GetComponentsInChildren<Transform>();

                List<Transform> refList = new List<Transform>();

                // Collects the transforms carrying ItemStatesControl in hierarchy order, with the
                // root first if it has one. childData entry i is then applied to the i-th of
                // these.
                for (int i = 0; i < childTrans.Length; i++)
                {
                    if (childTrans[i].GetComponent<ItemStatesControl>())
                    {

                        refList.Add(childTrans[i]);
                    }
                }

                for (int i = 0; i < json["childData"].Count; i++)
                {
                    // Position and rotation are set in world space and scale in local space, each
                    // parsed from a string by ToolUtils.Str2Vec.
                    refList[i].position = ToolUtils.Str2Vec(json["childData"][i]["childPos"].ToString());
                    refList[i].eulerAngles = ToolUtils.Str2Vec(json["childData"][i]["childRot"].ToString());
                    refList[i].localScale = ToolUtils.Str2Vec(json["childData"][i]["childScl"].ToString());
                }
            }
        }

        /// <summary>
        /// 取得方法（调用AB包）
        /// </summary>
        /// <param name="transfrer"></param>
        /// <param name="action"></param>
        /// <param name="callback"></param>
        /// <param name="actions"></param>
        /// <returns></returns>
        public GameObject AllocateAB(ObjectInformationTransfer transfrer, Action<ObjectInformationTransfer> action, Action callback, Action<GameObject> actions = null)
        {
            //物品实例
            GameObject itemGo = null;
            //物品未创建
            if (!mPoolCatchDict.ContainsKey(transfrer.abName))
            {
                AddItemPoolDict(transfrer.abName);
                return AllocateAB(transfrer, action, callback, actions);
            }

            //物品为空闲状态
            if (mPoolCatchDict[transfrer.abName].Count > 0)
            {
                //取出物品实例(出栈)
                itemGo = mPoolCatchDict[transfrer.abName][0];
                //将实例从空闲对象池中删除
                mPoolCatchDict[transfrer.abName].Remove(mPoolCatchDict[transfrer.abName][0]);
                resetData(itemGo);
                // Unlike the name-based overload, this one applies the saved transform from the
                // transfer object to reused instances before laying out the children.
                itemGo.transform.position = transfrer.position;
                itemGo.transform.eulerAngles = transfrer.rotation;
                itemGo.transform.localScale = transfrer.scale;
                GameObjectExpansion.Show(itemGo);
                ChildSetInfo(transfrer.json, itemGo.transform);

                if (action != null)
                {
                    // The instance is stored on the transfer object before action runs, so the
                    // handler reads it from there.
                    transfrer.obj = itemGo;
                    action(transfrer);
                }
                if (callback != null) callback();
                if (actions != null) actions(itemGo);
            }
            else
            {
                //创建物品，只是用原物品的实例，修改名字
                string url = "file:///" + transfrer.abPath;
                // As in the other overload, itemGo is still null when this returns; all three
                // callbacks fire later inside the coroutine.
                Singleton<ControllerManager>.Instance.StartCoroutine(this.LoadFromDownload(url, (WWW www) =>
                {
                    AssetBundle ab = www.assetBundle;

                    GameObject gameObject = null;

                    gameObject = ab.LoadAsset(ab.GetAllAssetNames()[0]) as GameObject;

                    //这一步判断防止为空时报错
                    if (null == gameObject)
                    {
                        gameObject = ab.LoadAsset(ab.name) as GameObject;
                    }

                    itemGo = Singleton<ControllerManager>.Instance.NewInstantiate(gameObject);
                    GameObjectExpansion.Show(itemGo);
                    // Parenting happens before position and rotation are set in world space, so
                    // those values hold whatever the container's transform is.
                    itemGo.transform.SetParent(mParent);
                    itemGo.transform.position = transfrer.position;
                    itemGo.transform.eulerAngles = transfrer.rotation;
                    itemGo.transform.localScale = transfrer.scale;
                    itemGo.name = transfrer.abName;
                    ChildSetInfo(transfrer.json, itemGo.transform);
                    RecordData(itemGo, true, transfrer.abPath, transfrer.urlPath);
                    // Newly built items with ItemLight end up inactive despite the Show above;
                    // reused ones stay shown. This comes after the children are placed and the
                    // record made, since both see active children only.
                    if (itemGo.GetComponent<ItemLight>())
                    {
                        itemGo.SetActive(false);
                    }

                    // The three callbacks run in this order, as on reuse.
                    if (action != null)
                    {
                        transfrer.obj = itemGo;
                        action(transfrer);
                    }
                    if (callback != null) callback();

                    if (actions != null) actions(itemGo);

                    ab.Unload(false);
                }));
            }
            return itemGo;
        }
        IEnumerator LoadFromDownload(string url, Action<WWW> action)
        {
            WWW www = new WWW(url);
            // Waits until the request finishes. The callback runs only on success, so a failed
            // load is logged and no allocate callback is ever called.
            yield return www;
            if (www.error == null)
            {
                action(www);
            }
            else
            {
                ToolsCommon.Log<string>("AB 包加载错误:" + www.error);
            }
            // Disposed after the callback returns, so the callback must read the asset bundle
            // synchronously, as both callers do.
            www.Dispose();
        }

        /// <summary>
        /// 回收物品
        /// </summary>
        /// <param name="obj">实例路径</param>
        public void Recycle(GameObject obj)
        {
            //获取物品名
            string itemName = obj.name;
            //物品实例已经创建过
            if (mPoolCatchDict.ContainsKey(itemName))
            {
                // Recycling does nothing unless the object's name is a pool key. A child named
                // Trigger is switched off before the object itself, so it starts inactive when the
                // item is shown again.
                if (obj.transform.Find("Trigger"))
                {
                    obj.transform.Find("Trigger").gameObject.SetActive(false);
                }
                //对象设为非激活
                obj.SetActive(false);
                StartObj(obj);
                //添加对象到池子中保存
                if (!mPoolCatchDict[itemName].Contains(obj))
                {
                    // The Contains check stops a second recycle from listing the same instance
                    // twice, which would let it be handed out to two callers.
                    mPoolCatchDict[itemName].Add(obj);
                }
            }
        }

        private void StartObj(GameObject obj)
        {
            // Characters get their clothing, character state and skeleton solver reset, and
            // uiselect items reset their picture data. Any other item is turned to a world
            // rotation of (-90, 0, 0). All of them return to scale one.
            if (obj.tag == "Charactor")
            {
                obj.GetComponent<WonmanClothes>().ResetClothes();
                obj.GetComponent<CharacterItem>().OnReset();
                obj.GetComponent<IKSolverFullBodyControl>().Skeleton.enabled = false;
            }
            else if (obj.tag == "uiselect")
            {
                obj.GetComponent<PictureObjItem>().ResetItemData();
            }
            else
            {
                obj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
            }
            obj.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// 向池中添加一个key值
        /// </summary>
        /// <param name="key"></param>
        public void AddItemPoolDict(string key)
        {
            // Adding a key that already exists is ignored, so an existing idle list is never
            // replaced.
            if (!mPoolCatchDict.ContainsKey(key))
            {
                mPoolCatchDict.Add(key, new List<GameObject>());
            }
        }

    }
}
