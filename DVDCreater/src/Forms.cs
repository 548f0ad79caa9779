/*
 * Holds process-wide static state shared by the DVD creator's background work. Two completion
 * flags invoke a registered callback whenever they are set to true. Other fields keep window
 * handles, a burn flag and callback, and the dictionaries and counters used by thumbnail-creating
 * threads. Several of these are wrapped in properties that share one lock object.
 */
using System;
using System.Collections.Generic;
using CustControls;
using System.Windows.Forms;
using PublicUntility;
using System.Threading;
using System.Security.Policy;
using daltavik.client.FaceManager;
using daltavik.client.ProjectInfoManager;


namespace daltavik.client.DVDCreater
{
    class Forms
	{
        //用于判断创建图片文件夹中的文图是否全部创建完成
        private static bool isGetPicThreadOver = false;
        /// <summary>
        /// Called synchronously by the IsGetPicThreadOver setter, on whatever thread assigns true;
        /// if it is null, nothing is called.
        /// </summary>
        public static Action GetPicThreadOverFunc;
        public static bool IsGetPicThreadOver
        {
            get { return isGetPicThreadOver; }
            set
            {
                isGetPicThreadOver = value;
                // Only a true assignment fires the callback, and each one fires it again even if
                // the flag was already true; assigning false just clears the flag.
                if (value)
                {
                    if (GetPicThreadOverFunc != null)
                    {
                        GetPicThreadOverFunc();
                    }
                }
            }
        }
       
        private static bool isAddMediaItemThreadOver = false;
        /// <summary>
        /// Called by the IsAddMediaItemThreadOver setter in the same way as GetPicThreadOverFunc,
        /// once per true assignment.
        /// </summary>
        public static Action AddMediaItemThreadOverFunc;
        public static bool IsAddMediaItemThreadOver
        {
            get { return isAddMediaItemThreadOver; }
            set
            {
                isAddMediaItemThreadOver = value;
                if (value)
                {
                    if (AddMediaItemThreadOverFunc != null)
                    {
                        AddMediaItemThreadOverFunc();
                    }
                }
            }
        }

        public static bool isBurnThreadOver = false;
        public static bool isSaveProjectFinish = true;
        public static Action BurnVobThreadOver;

        public static IntPtr BurnHandle;
        public static IntPtr MainFormHandle;

        //添加缩略图的线程
        private static Dictionary<string, Thread> saveCreatePicThread = new Dictionary<string, Thread>();
		private static Dictionary<int, string> saveCreatePicFilePath = new Dictionary<int, string>();
		private static int currFile = 0;
		public static int CreatePicThreadCount = 0;
		public static int usingThread = 0;
		public static bool checkIsThreadForeach = false;
		public static string template = "";
		
        /// <summary>
        /// One lock shared by the four properties below. It covers only reading or replacing each
        /// field, so operations on a returned dictionary run outside it.
        /// </summary>
        static object syncLock = new object();
        public static Dictionary<string, Thread> SaveCreatePicThread
        {
            get
            {
                lock (syncLock)
                {
                    return saveCreatePicThread;
                }
            }
            set
            {
                lock (syncLock)
                {
                    saveCreatePicThread = value;
                }
            }
        }

        public static Dictionary<int, string> SaveCreatePicFilePath
        {
            get
            {
                lock (syncLock)
                {
                    return saveCreatePicFilePath;
                }
            }
            set
            {
                lock (syncLock)
                {
                    saveCreatePicFilePath = value;
                }
            }
        }

        /// <summary>
        /// A read-then-write such as CurrFile++ takes the lock twice, once for the get and once for
        /// the set, so the pair is not one locked step.
        /// </summary>
        public static int CurrFile
        {
            get
            {
                lock (syncLock)
                {
                    return currFile;
                }
            }
            set
            {
                lock (syncLock)
                {
                    currFile = value;
                }
            }
        }

        private static int usingDicFilePic = 0;
        public static int UsingDicFilePic
        {
            get
            {
                lock (syncLock)
                {
                    return usingDicFilePic;
                }
            }
            set
            {
                lock (syncLock)
                {
                    usingDicFilePic = value;
                }
            }
        }

    }
}
