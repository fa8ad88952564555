/*
 * Fills a server list row. BindData reads the server name and id at the row's index and stores
 * them in tempItemData, skipping rows whose object is inactive.
 */
using GameObj;
using System.Collections.Generic;

using UserInterface.Controls;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Assistant;
using GameData;
using UnityEngine;
using CoreSystem.Basis;
using UserInterface.Data;
using UserInterface.Windows.Popup;

namespace UserInterface.Windows.Common
{
    class ServerSelcetDataProvider : UIListViewItem
    {
        public ServerItemData tempItemData = null;
        public ServerSelcetDataProvider()
        {

        }
        public override void Initialize(UIListView listView, GameObject go)
        {

        }
        public override bool BindData(GameObject go, int index)
        {
            if (go.activeSelf == false)
            {
                return true;
            }
            else
            {
                // The name list and ServerList are read with the same index, so both must list the
                // servers in the same order and cover that index.
                List<string> serverNamelist =  ServerSelectWindow.GetAllServerName();
               
                
                tempItemData.serverName.gameObject.transform.parent.gameObject.SetActive(true);
                tempItemData.serverName.text = serverNamelist[index];
                tempItemData.server_id = ServerSelectWindow.ServerList[index].server_id_;
                
            }
            return true;
        }
    }
}
