/*
 * List view item that binds one activity slot from windowInstance.activityList. It shows the
 * activity name, a tag marker from the matching activity manager and the icon. When the index is
 * past the list, it shows a placeholder and a clock instead. windowInstance must be set before
 * BindData runs, since Initialize sets nothing.
 */
using System;
using System.Linq;
using CoreSystem;
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Basis;


namespace UserInterface.Windows.Common
{
    class ActivityEventDataProvider : UIListViewItem
    {

        public UITexture ActivityName = null;
        public UILabel ActivityLabel = null; 
        public short activityID = -1;
        public ActivityCfgData current_act = null;
        public GameObject clock = null;

        public ActivityWindow windowInstance=null;

        public GameObject tagPopup = null;


        public override void Initialize(UIListView listView, UnityEngine.GameObject go)
        {

        }



        public override bool BindData(GameObject go, int index)
        {
            // Inactive row objects are skipped but still report success.
            if (go.activeSelf == true)
            {
                if (windowInstance.activityList.Count != 0 && index < windowInstance.activityList.Count)
                {
                    ActivityLabel.text = windowInstance.activityList[index].activityData.name_;
                    activityID = windowInstance.activityList[index].activityData.activity_id_;
                    // Ids 4, 0, 3 and 1 each ask their own manager's CheckTag. Any other id leaves
                    // tagPopup as it was.
                    if (activityID == 4)
                    {
                        if (EatActivityManager.CheckTag())
                        {
                            tagPopup.SetActive(true);
                        }
                        else {
                            tagPopup.SetActive(false);
                        }
                    }
                    else if (activityID == 0)
                    {
                        if (JBPActivityManager.CheckTag())
                        {
                            tagPopup.SetActive(true);
                        }
                        else {
                            tagPopup.SetActive(false);
                        }
                    }
                    else if (activityID == 3)
                    {
                        if (RemarkActivityManger.CheckTag())
                        {
                            tagPopup.SetActive(true);
                        }
                        else {
                            tagPopup.SetActive(false);
                        }
                    }
                    else if (activityID == 1)
                    {
                        if (DFActivityManager.CheckTag())
                        {
                            tagPopup.SetActive(true);
                        }
                        else
                        {
                            tagPopup.SetActive(false);
                        }
                    }
                    clock.SetActive(false);
                    // The icon path gets a '.png' suffix and is queued on the window, which then
                    // starts loading it into the ActivityName texture.
                    string temp = windowInstance.activityList[index].activityData.icon_path_; 
                    temp += ".png";
                    
                    windowInstance.RequestLoad(temp, ActivityName);
                    windowInstance.BeginLoad();
                    

                }
                else
                {
                    // Slots past the end of the activity list show placeholder text and the clock,
                    // with the tag hidden.
                    ActivityLabel.text = "敬请期待";
                    clock.SetActive(true);
                    tagPopup.SetActive(false);

                }

            }
            // Returns true for bound rows, placeholder rows and inactive rows alike.
            return true;
        }
    }
}
