/*
 * Fills one task row from TaskManager's task items, picked by the view model's Index: a localized
 * description, a completed-over-target progress string and a completion flag. InitTaskInfoCmd sets
 * the anchor flag and then runs the three refresh commands. Each initialization also hooks the
 * language-change event so the description is rebuilt in the new language.
 */
using System;
using uFrame.IOC;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TaskInfoController : TaskInfoControllerBase
    {
        public override void InitializeTaskInfo(TaskInfoViewModel viewModel)
        {
            base.InitializeTaskInfo(viewModel);

            MenuService.Instance.ChangeLanguageEvent += () =>
            {
                viewModel.ExecuteRefreshDecribeCmd();
            };
        }

        public override void StartAnchorTaskCmd(TaskInfoViewModel viewModel)
        {
            base.StartAnchorTaskCmd(viewModel);
        }

        public override void RefreshDecribeCmd(TaskInfoViewModel viewModel)
        {
            base.RefreshDecribeCmd(viewModel);
            viewModel.DescribeTextShow = SetTaskInfoDescribeText(viewModel.Index);
        }

        public override void RefreshValueTextCmd(TaskInfoViewModel viewModel)
        {
            base.RefreshValueTextCmd(viewModel);
            viewModel.ValueTextShow = SetTaskIndexValue(viewModel.Index);
        }

        public override void RefreshIsComplete(TaskInfoViewModel viewModel)
        {
            base.RefreshIsComplete(viewModel);
            // A task counts as complete only when its completed value equals its target exactly.
            viewModel.IsComplete = TaskManager.Instance.data.taskItems[viewModel.Index].targetValue == TaskManager.Instance.data.taskItems[viewModel.Index].completedValue;
        }

        public override void InitTaskInfoCmd(TaskInfoViewModel viewModel)
        {
            base.InitTaskInfoCmd(viewModel);

            viewModel.IsAnchorTask = TaskManager.Instance.IsAnchorTask(TaskManager.Instance.data.taskItems[viewModel.Index].task_id);

            viewModel.ExecuteRefreshDecribeCmd();
            viewModel.ExecuteRefreshIsComplete();
            viewModel.ExecuteRefreshValueTextCmd();
        }

        private String SetTaskIndexValue(int index)
        {
            // The completed value comes first: a target of 10 with 3 done gives 3/10.
            return string.Format("{1}/{0}", TaskManager.Instance.data.taskItems[index].targetValue, TaskManager.Instance.data.taskItems[index].completedValue);
        }

        private string SetTaskInfoDescribeText(int index)
        {
            // An index past the end of the list, or no task list at all, yields an empty
            // description instead of reading the list.
            if (TaskManager.Instance.data.taskItems == null || TaskManager.Instance.data.taskItems.Count <= index)
            {
                return string.Empty;
            }
            // The task's description field is used as a localization key, and the localized text
            // is a format string whose {0} receives the target value.
            var describeText = string.Format(I2.Loc.ScriptLocalization.Get(GetTaskDesciption(index)), TaskManager.Instance.data.taskItems[index].targetValue);
            Debug.Log("<color=red>当前任务的taskid=<color>" + TaskManager.Instance.data.taskItems[index].task_id);
            return describeText;
        }

        private string GetTaskDesciption(int index)
        {
            // TaskElementList is keyed by the task's task_id, not by the row index.
            JToken token = TaskManager.Instance.TaskElementList[TaskManager.Instance.data.taskItems[index].task_id];
            return token["description"].Value<string>();
        }
    }
}
