/*
 * Connects the task system to the data service. Setup ensures a TaskManager instance exists and
 * subscribes to TaskServiceInitialize. The handler gives the manager its services and the saved
 * task data before calling Init, and UploadTaskData writes the manager's data back as JSON and
 * publishes D_Save. Saved data is read from UserCommonInfo.TaskData when the event arrives, so the
 * user info must be loaded before the event is published.
 */
using System;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class TaskService : SystemServiceMonoBehavior
    {
        [Inject]
        public DataService dataService;

        [Inject]
        public TimeService timeService;

        public override void Setup()
        {
            base.Setup();
            // An existing Instance is kept; otherwise a TaskManager on this GameObject is reused,
            // or a new one is added.
            if (TaskManager.Instance == null)
            {
                TaskManager manager = GetComponent<TaskManager>();
                if (manager == null)
                {
                    manager = gameObject.AddComponent<TaskManager>();
                }
                TaskManager.Instance = manager;
            }
            // Initialization waits for this event instead of running inside Setup.
            OnEvent<TaskServiceInitialize>().Subscribe(TaskServiceInitializeHandler);
        }

        public virtual void TaskServiceInitializeHandler(TaskServiceInitialize data)
        {
            TaskManager manager = TaskManager.Instance;
            manager.taskService = this;
            manager.dataService = dataService;
            manager.timeService = timeService;
            // Data is assigned before Init, so Init runs with the loaded tasks already in place.
            manager.data = LoadTaskData();
            manager.Init();
        }

        public TaskData LoadTaskData()
        {
            TaskData data = null;
            string json = dataService.UserCommonInfo.TaskData;
            // Empty text, the JSON literal null, and text that fails to parse all give a new
            // TaskData; a parse error is logged, not thrown.
            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    data = JsonConvert.DeserializeObject<TaskData>(json);
                }
                catch (Exception e)
                {
                    Debug.LogError("TaskService: bad task data, starting over. " + e.Message);
                }
            }
            return data ?? new TaskData();
        }

        public void UploadTaskData()
        {
            // Reads TaskManager.Instance, so this needs Setup to have run first; the whole task
            // state replaces the stored string.
            dataService.UserCommonInfo.TaskData = JsonConvert.SerializeObject(TaskManager.Instance.data);
            Publish(new D_Save());
        }
    }
}
