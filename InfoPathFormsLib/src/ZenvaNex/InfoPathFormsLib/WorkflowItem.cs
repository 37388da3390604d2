/*
 * Describes one workflow template as returned by GetWorkflowsAvailable, which fills Name and Id;
 * TasksList and HistoryList are plain holders that it leaves null.
 */
using System;

namespace ZenvaNex.InfoPathFormsLib
{
    public class WorkflowItem
    {
        #region Props

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string tasksList;
        public string TasksList
        {
            get { return tasksList; }
            set { tasksList = value; }
        }

        private string historyList;
        public string HistoryList
        {
            get { return historyList; }
            set { historyList = value; }
        }

        private Guid id;
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }
        #endregion
    }
}
