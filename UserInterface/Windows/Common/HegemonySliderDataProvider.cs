/*
 * Binds one of four hegemony building panels into a list row, chosen by the row index. BindData
 * first hides all four panel objects and all four containers. It then turns on the panel for index
 * 0 to 3. Finally it initializes and refreshes whichever panel ended up active and shows its
 * container. The panel at index 0 carries a HegemonyShuaiYinTemplate component, and the other
 * three carry HegemonyXiaoChangTemplate, whose FlushData picks its building from the panel
 * object's own name.
 */
using GameObj;

using UserInterface.Controls;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Assistant;
using GameData;
using UserInterface.Data;
using CoreSystem.Basis;
using UnityEngine;
using GameObj.Configs;
using GameObj.Assistant;

namespace UserInterface.Windows.Common
{
    class HegemonySliderDataProvider:UIListViewItem
    {
        /// <summary>
        /// Panel objects, one per row index; each must carry the template component that BindData
        /// fetches from it.
        /// </summary>
        public GameObject jun_ji_yin = null;
        public GameObject shuai_yin = null;
        public GameObject shu_yuan = null;
        public GameObject xiao_chang = null;
        public UILabel item_name = null;

        /// <summary>
        /// Containers shown next to the matching panel; jun_ji_yin is paired with
        /// dian_tang_container rather than a container of its own name.
        /// </summary>
        public GameObject shuai_yin_container = null;
        public GameObject xiao_chang_container = null;
        public GameObject dian_tang_container = null;
        public GameObject shu_yuan_container = null;
        
        public HegemonySliderDataProvider()
        {

        }
        public override void Initialize(UIListView listView, GameObject go)
        {
           
        }
        /// <summary>
        /// Always returns true. Rows whose object is inactive are left untouched, so a hidden row
        /// keeps whatever panel it showed before.
        /// </summary>
        public override bool BindData(GameObject go, int index)
        {
            if(go.activeSelf == false)
            {
                return true;
            }
            else
            {
                // Resetting everything first means at most one panel and one container are visible
                // after binding, whatever a reused row showed last.
                shuai_yin.gameObject.SetActive(false);
                xiao_chang.gameObject.SetActive(false);
                jun_ji_yin.gameObject.SetActive(false);
                shu_yuan.gameObject.SetActive(false);
                shuai_yin_container.gameObject.SetActive(false);
                xiao_chang_container.gameObject.SetActive(false);
                dian_tang_container.gameObject.SetActive(false);
                shu_yuan_container.gameObject.SetActive(false);
                // Index 0 shows shuai_yin, 1 shows xiao_chang, 2 shows jun_ji_yin and 3 shows
                // shu_yuan; for example, index 2 leaves only jun_ji_yin active.
                switch (index)
                {
                    case 0:
                        {
                            shuai_yin.gameObject.SetActive(true);
                            xiao_chang.gameObject.SetActive(false);
                            jun_ji_yin.gameObject.SetActive(false);
                            shu_yuan.gameObject.SetActive(false);
                           
                            break;
                        }
                    case 1:
                        {
                            shuai_yin.gameObject.SetActive(false);
                            xiao_chang.gameObject.SetActive(true);
                            jun_ji_yin.gameObject.SetActive(false);
                            shu_yuan.gameObject.SetActive(false);
                         
                            break;
                        }
                    case 2:
                        {
                            shuai_yin.gameObject.SetActive(false);
                            xiao_chang.gameObject.SetActive(false);
                            jun_ji_yin.gameObject.SetActive(true);
                            shu_yuan.gameObject.SetActive(false);
                          
                            break;
                        }
                    case 3:
                        {
                            shuai_yin.gameObject.SetActive(false);
                            xiao_chang.gameObject.SetActive(false);
                            jun_ji_yin.gameObject.SetActive(false);
                            shu_yuan.gameObject.SetActive(true);
                     
                            break;
                        }
                    // Any other index leaves all panels and containers hidden, and none of the
                    // branches below runs.
                    default:
                        break;
                }
                // The chain tests the activeSelf values just set, so for indices 0 to 3 exactly
                // one branch runs, calling Init then FlushData and showing one container.
                if (shuai_yin.activeSelf == true)
                {
                    shuai_yin.GetComponent<HegemonyShuaiYinTemplate>().Init();
                    shuai_yin.GetComponent<HegemonyShuaiYinTemplate>().FlushData();
                    shuai_yin_container.SetActive(true);
                }
                else if (xiao_chang.activeSelf == true)
                {
                    xiao_chang.GetComponent<HegemonyXiaoChangTemplate>().Init();
                    xiao_chang.GetComponent<HegemonyXiaoChangTemplate>().FlushData();
                    xiao_chang_container.SetActive(true);
                }
                else if (jun_ji_yin.activeSelf == true)
                {
                    // jun_ji_yin and shu_yuan are refreshed through HegemonyXiaoChangTemplate too;
                    // that component chooses its building type from its own object name.
                    jun_ji_yin.GetComponent<HegemonyXiaoChangTemplate>().Init();
                    jun_ji_yin.GetComponent<HegemonyXiaoChangTemplate>().FlushData();
                  
                    dian_tang_container.SetActive(true);
                }
                else if (shu_yuan.activeSelf == true)
                {
                    shu_yuan.GetComponent<HegemonyXiaoChangTemplate>().Init();
                    shu_yuan.GetComponent<HegemonyXiaoChangTemplate>().FlushData();
                
                    shu_yuan_container.SetActive(true);
                }
            }
            
            return true;
        }
    }
}
