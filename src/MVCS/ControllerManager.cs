using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using DG.Tweening;
using KeyFrameCreation;
using MeshLibrary;
using MVCS;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace MVCS
{
    public class ControllerManager : Singleton<ControllerManager>
    {
        [HideInInspector]
        /// <summary>
        /// 全部相机控制
        /// </summary>
        public AllCameraControl allCameraControl;
        [HideInInspector]
        public InputControl inputControl;
        [HideInInspector]
        public MouseScrollController mouseScrollController;
        [HideInInspector]
        public ModeManager mode;
        [HideInInspector]
        public ViewManager view;
        [HideInInspector]
        public StoresManager stores;
        [HideInInspector]
        public LoginCommon login;
        [HideInInspector]
        public IKController iKController;
        [HideInInspector]
        public RightPanelCommon rightPanel;
        public UserBehaviorPost userBehavior;
        [HideInInspector]
        public ObjectPool objectPool = new ObjectPool();
        public LightManager lights;
        [HideInInspector]
        public NewProjectScene newScene;
        [HideInInspector]
        public SaveOpenProject saveOpen;
        [HideInInspector]
        public ToolBarCommon tool;
        [HideInInspector]
        public ReadyCommon ready;
        [HideInInspector]
        public LeftPanelControl leftPanelControl;
        [HideInInspector]
        public BottomBarControl bottomBarControl;
        [HideInInspector]
        public EasyTouchControl easyTouchControl;
        [HideInInspector]
        public HelpAndSettingCommon Help;
        [HideInInspector]
        public ItemStatesControl itemStatesControl;
        [HideInInspector]
        public CharacterItem characterItem;
        [HideInInspector]
        public AllItemControl allItemControl;
        [HideInInspector]
        public ControllerCommon controllerCommon;
        [HideInInspector]
        public StoryBoardCommon storyBoardCommon;
        [HideInInspector]
        public FloatingWindow floatingWindow;
        [HideInInspector]
        public TwoDUIControl twoDUIControl;
        [HideInInspector]
        public TwoDBrushControl twoDBrushControl;
        [HideInInspector]
        public TwoDPictureControl twoDPictureControl;
        public NewPanelCommon @new;
        [HideInInspector]
        public SqliteHelper sqliteHelper;
        [HideInInspector]
        public ExportCommon exPortCommon;
        [HideInInspector]
        public RightClickCommon rightClickCommon;
        [HideInInspector]
        public GameObject AmomentGamePartent;
        [HideInInspector]
        public PeopleDressControl peopleDessControl;
        [HideInInspector]
        public FloorManager floorManager;
        [HideInInspector]
        public ExceptionHandling exceptionHandling;
        [HideInInspector]
        public FilterCommon filterCommon;
        [HideInInspector]
        public NewFilterCommon newFilterCommon;
        public FilterTypeCommon filterTypeCommon;
        [HideInInspector]
        public VideoPlayerCommon video;
        [HideInInspector]
        public TwoDBGControl twoDBGControl;
        [HideInInspector]
        public ResourceUpdate resourceUpdate;
        [HideInInspector]
        public ResourceDownload resourceDownload;
        [HideInInspector]
        public CommandManager commandManager;
        [HideInInspector]
        public GameObject NowSelectMatterItem;
        public GameObject NowSelectQuickItem;
        public HttpDownLoad mHttp = new HttpDownLoad();
        [HideInInspector]
        public RecursionImageLoader imageLoader;
        [HideInInspector]
        public PersonalCenter personalCenter;
        public ExportToPayControl exportToPayControl;
        [HideInInspector]
        public PointsMirrorOrders pointsMirror;
        [HideInInspector]
        public ConfigurationOptions configuration;

        public Action action;
        public OpenFileMono openfile;
        #region Method of life cycle
        private void Awake()
        {
            inputControl = new InputControl();
            mode = GameObject.Find("loginMvcs/Model").GetComponent<ModeManager>();
            view = GameObject.Find("loginMvcs/View").GetComponent<ViewManager>();
            stores = GameObject.Find("loginMvcs/Stores").GetComponent<StoresManager>();
            lights = transform.Find("LightManager").GetComponent<LightManager>();
            itemStatesControl = new ItemStatesControl();
            sqliteHelper = new SqliteHelper();
            storyBoardCommon = new StoryBoardCommon();
            newScene = new NewProjectScene();
            saveOpen = new SaveOpenProject();
            controllerCommon = new ControllerCommon();
            filterCommon = new FilterCommon();
            newFilterCommon = new NewFilterCommon();
            filterTypeCommon = new FilterTypeCommon();
            iKController = new IKController();
            ready = new ReadyCommon();
            tool = new ToolBarCommon();
            Help = new HelpAndSettingCommon();
            video = new VideoPlayerCommon();
            mouseScrollController = new MouseScrollController();
            @new = new NewPanelCommon();
            allCameraControl = Singleton<AllCameraControl>.Instance;
            login = new LoginCommon();
            leftPanelControl = new LeftPanelControl();
            easyTouchControl = new EasyTouchControl();
            bottomBarControl = new BottomBarControl();
            characterItem = new CharacterItem();
            allItemControl = new AllItemControl();
            twoDUIControl = new TwoDUIControl();
            twoDPictureControl = new TwoDPictureControl();
            twoDBGControl = new TwoDBGControl();
            twoDBrushControl = new TwoDBrushControl();
            exPortCommon = new ExportCommon();
            userBehavior = new UserBehaviorPost();
            rightClickCommon = new RightClickCommon();

            floorManager = new FloorManager();
            exceptionHandling = new ExceptionHandling();
            peopleDessControl = new PeopleDressControl();
            configuration = new ConfigurationOptions();
            openfile = new OpenFileMono();
            personalCenter = new PersonalCenter();
            resourceUpdate = new ResourceUpdate();
            resourceDownload = new ResourceDownload();

            imageLoader = new RecursionImageLoader();

            AmomentGamePartent = new GameObject("AmomentGamePartent");
            AmomentGamePartent.AddComponent<ItemStatesControl>();
            AmomentGamePartent.AddComponent<BoxCollider>().enabled = false;
            AmomentGamePartent.tag = "AmomentGamePartent";
            AmomentGamePartent.transform.SetParent(mode.m_ObjectPool.transform, false);
            commandManager = new CommandManager();
            pointsMirror = new PointsMirrorOrders();
            ApplicationTheEnd();
            exportToPayControl = new ExportToPayControl();
        }

        private void Start()
        {
            exceptionHandling.InitEnroll();
            floatingWindow = new FloatingWindow();
            rightPanel = new RightPanelCommon();
            InitClass();
            leftPanelControl.InitData();
            Debug.Log(Environment.UserName);
            Init();
        }
        void MoveDirectory()
        {
            if (!Directory.Exists(Application.persistentDataPath + "/CatchFile"))
            {
                if (!Directory.Exists(Application.persistentDataPath))
                {
                    Directory.CreateDirectory(Application.persistentDataPath);
                }
                Directory.Move(Application.streamingAssetsPath + "/CatchFile", Application.persistentDataPath + "/CatchFile");
            }
        }

        private void InitClass()//初始化
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            Proxy.InitProxy();
#endif 
        }

        private void ApplicationTheEnd()
        {
            Process[] allProcess = Process.GetProcessesByName("分镜大师");
            for (int i = 0; i < allProcess.Length; i++)
            {
                if (allProcess[i].Id != Process.GetCurrentProcess().Id)
                {
                    allProcess[i].Kill();
                }
            }
        }

        public GameObject NewInstantiate(GameObject newObject)
        {
            return GameObject.Instantiate(newObject);
        }
        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="obj"></param>
        public GameObject NewInstantiate(UnityEngine.Object obj)
        {
            return GameObject.Instantiate(obj) as GameObject;
        }

        /// <summary>
        /// 销毁
        /// </summary>
        /// <param name="gameObj"></param>
        public void GameDestroy(GameObject gameObj)
        {
            GameObject.Destroy(gameObj);
        }

        private void Init()
        {
            if (!Directory.Exists(Constant.CATCHPATH_DECOMPRESSION)) Directory.CreateDirectory(Constant.CATCHPATH_DECOMPRESSION);
            if (!Directory.Exists(Constant.PROJECT_ARCHIVE)) Directory.CreateDirectory(Constant.PROJECT_ARCHIVE);
        }

        private void Update()
        {
            inputControl.Update();
            mouseScrollController.Update();
            allItemControl.Update();
            commandManager.Update();
            if (Input.GetKeyDown(KeyCode.P))//开启切割测试
            {
                SetTest(true);
            }
        }
        /// <summary>
        /// 在固定间隔时间后执行的逻辑（0.02s）
        /// </summary>
        private void FixedUpdate()
        {
            if (action != null)
            {
                action();
                action = null;
            }

            if (Input.GetKeyDown(KeyCode.L))
            {
            }
            if (Input.GetKeyDown(KeyCode.K))
            {
            }
            if (Input.GetKeyDown(KeyCode.I))
            {
            }
            if (Input.GetKeyDown(KeyCode.M))
            {
            }
            if (Input.GetKeyDown(KeyCode.Q))
            {
            }
            if (PublicAttribute.isDownload)//更新 解包成功回调
            {
                PublicAttribute.isDownload = false;
                newScene.DownloadRefresh();
                view.newPanel.BtnProjectCreateEnter.enabled = true;//为解决解包的时候点击->进入 导致的Bug
                view.controller.resourceDownload.isDowonLoing = true;




            }
            if (PublicAttribute.isObjDownload)//物品下载成功回调
            {
                PublicAttribute.isObjDownload = false;
                PublicAttribute.btnObject.SetActive(false);
                rightPanel.ItemAsset();
            }
            SetMarqueeColor();

            if (!PublicAttribute.isFunctionLimit)
            {
            }
        }
        /// <summary>
        /// 测试暗面的开关
        /// </summary>
        /// <param name="isSet"></param>
        void SetTest(bool isSet)
        {
            configuration.SetAmbient(isSet);
            configuration.SetLight(lights.currentLight, isSet);
            configuration.SetShadowType(view.skyBox.FillLight, isSet);
            configuration.DontSync(isSet);
        }
        void SetMarqueeColor()
        {
            if (PublicAttribute.isTime && Constant.CURRENT_PROJECTID != -1)
            {
                PublicAttribute.isTime = false;
                Invoke("SetMarquee", 600);
            }
        }
        private void SetMarquee()
        {
            view.bottomToolBar.ImgMarquee.gameObject.SetActive(true);
            PublicAttribute.holdTime += 10;
            view.bottomToolBar.TxtMarquee.text = "您以操作" + PublicAttribute.holdTime + "分钟了，防止项目丢失请及时保存！";
            Color imgColor = view.bottomToolBar.ImgMarquee.color;
            Tween tween = view.bottomToolBar.ImgMarquee.DOColor(new Color(imgColor.r, imgColor.g, imgColor.b, 0), 30);
            Color txtColor = view.bottomToolBar.TxtMarquee.color;
            view.bottomToolBar.TxtMarquee.DOColor(new Color(txtColor.r, txtColor.g, txtColor.b, 0), 30);
            tween.SetEase(Ease.Linear);
            tween.onComplete = () =>
            {
                ToolsCommon.DelayedTime(30, () =>
                 {
                     view.bottomToolBar.ImgMarquee.gameObject.SetActive(false);
                     view.bottomToolBar.ImgMarquee.color = imgColor;
                     view.bottomToolBar.TxtMarquee.color = txtColor;
                 });
                ToolsCommon.DelayedTime(600, () =>
                {
                    PublicAttribute.isTime = true;
                });
            };
        }
        void OnDestroy()
        {
            exceptionHandling.OnDestory();
        }
        /// <summary>
        /// 获取管理员权限
        /// </summary>
        private void RightsAdministrators()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                //已经管理员启动
            }
            else
            {
                //没有用管理员权限启动
                ProcessStartInfo processInfo = new ProcessStartInfo();
                processInfo.UseShellExecute = true;//非重定向
                processInfo.WorkingDirectory = Environment.CurrentDirectory;//启动进程时所使用的初始路径
                processInfo.Verb = "runas";
                try
                {
                    System.Diagnostics.Process.Start(processInfo);
                }
                catch
                {
                    return;//退出
                }
                Application.Quit();
            }
        }
        /// <summary>
        /// 调整退出助手窗口大小
        /// </summary>
        private void SetWindowSize()
        {
            login.SetValue("Screenmanager Is Fullscreen mode_h3981298716", 0);
            login.SetValue("Screenmanager Resolution Height_h2627697771", 540);
            login.SetValue("Screenmanager Resolution Width_h182942802", 415);
        }
        private void CtrlKeyZ()
        {
            if (allItemControl.nowOperatingType == EnumController.OperatingType.CustomAction)
            {
                iKController.ikSolver.RotLeftControlZ();
            }
        }

        private void ApplicationQuit()
        {
            if (Constant.CURRENT_PROJECTID < 1)
            {
                SetWindowSize();
            }
            controllerCommon.ArchiveFile(() =>
            {
                Debug.Log("已保存");
                Application.CancelQuit();
                CoerceQuit();
            }, () =>
            {
                ExitThePreservation();
            });

            if (PublicAttribute.IsQuitWhenException)
            {
                stores.Statistics(login.GetData(1), data =>
                {
                    Debug.Log(data);
                });
            }
        }

        private void OnApplicationQuit()
        {
            ApplicationQuit();
        }

        /// <summary>
        /// 关闭前保存
        /// </summary>
        private void ExitThePreservation()
        {
            view.hintCanvas.HintWindo(true, () =>//询问弹窗
            {
                SetWindowSize();
                mode.SaveScene();
                PublicAttribute.isConserve = false;
                try
                {

                    ready.Conserve(() =>//退出助手
                    {
                        CoerceQuit();
                    });
                }
                catch (Exception e)
                {
                    Debug.Log("Error 数据错误导致保存循环报错::" + e);
                    CoerceQuit();
                    throw;
                }
            }, () =>//退出
            {
                SetWindowSize();
                PublicAttribute.isConserve = false;
                CoerceQuit();
            }, () =>
            {
                view.hintCanvas.HintWindo(false, null);
                PublicAttribute.isConserve = true;
            }, "是否保存场景");
            Application.CancelQuit();
        }
        /// <summary>
        /// 不可抗拒的退出功能
        /// </summary>
        public void CoerceQuit()
        {
            MonoSingleton<QuitGame>.Instance.QuitSaveData();
            Application.Quit();
            Process[] allProcess = Process.GetProcessesByName("分镜大师");
            if (allProcess.Length >= 1)
            {
                Process.GetCurrentProcess().Kill();
            }
        }

        private void OnApplicationFocus(bool focus)
        {
            if (focus)
            {
            }
            else
            {
                PublicAttribute.m_PasteType = EnumController.PasteType.None;
            }
        }
        public string SetFunctionText(int value)
        {
            string str = string.Empty;
            switch (value)
            {
                case 1://导出
                    str = "开启导出功能";
                    break;
                case 2://焦段
                    str = "开启焦段功能";
                    break;
                case 3://景深
                    str = "开启景深功能";
                    break;
                case 4://遮罩
                    str = "开启遮罩功能";
                    break;
                case 5://角色
                    str = "开启新角色功能";
                    break;
                case 6://装扮
                    str = "解锁该装扮";
                    break;
                case 7://物品
                    str = "开启新物品功能";
                    break;
                case 8://道具
                    str = "开启新道具功能";
                    break;
                case 9://普通表情
                    str = "开启新表情功能";
                    break;
                case 10://普通动作
                    str = "开启新动作功能";
                    break;
                case 11://自定义角色表情
                    str = "开启自定义功能";
                    break;
                default:
                    str = string.Empty;
                    break;
            }
            return str;
        }
        #endregion
    }
}
