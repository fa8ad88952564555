/*
 * Holds announcement notices read from a Thrift binary file and picks the ones whose display
 * window includes the current time. Prepare wraps every entry of notice_map_ in a NoticeInfoHelper
 * and stores it in noticeMap; each helper parses its jump event once through EventParser.
 * RefreshNoticeMap later merges a new map into noticeMap. GetCanUserNotices reads only noticeMap,
 * so it finds nothing until Prepare or RefreshNoticeMap has filled it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class NoticeInfoHelper
    {
        public NoticeInfo defData;
        public EventCall moveEvent;
        public NoticeInfoHelper( NoticeInfo infoData )
        {
            this.defData = infoData;
            // The jump event is parsed only when the content has one with non-empty text;
            // otherwise moveEvent stays null, and callers must handle that.
            if (infoData.content_.jump_event_ != null && !string.IsNullOrEmpty(infoData.content_.jump_event_.jump_event_))
                this.moveEvent = EventParser.Instance.Parse(infoData.content_.jump_event_.jump_event_);
            else
                this.moveEvent = null;
        }
    }

    public class NoticeConfigHelper : NoticeConfig, IBinCfgLoader
    {
        public Map<int, NoticeInfoHelper> noticeMap = new Map<int, NoticeInfoHelper>();
        private static NoticeConfigHelper instance;
        public NoticeConfigHelper()
        {

        }
        
        public static NoticeConfigHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new NoticeConfigHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Static accessor for the raw notice map of any NoticeConfig.
        /// </summary>
        public static Map<int , NoticeInfo> GetNotices( NoticeConfig cfg )
        {
            return cfg.notice_map_;
        }

        /// <summary>
        /// Inserts or replaces by key and re-parses each jump event. Keys absent from newmap stay
        /// in noticeMap, so nothing is removed here.
        /// </summary>
        public void RefreshNoticeMap(Map<int, NoticeInfo> newmap)
        {
            newmap.Begin();
            while (newmap.Next())
            {
                if (this.noticeMap.ContainsKey(newmap.Key))
                {
                    this.noticeMap[newmap.Key] = new NoticeInfoHelper(newmap.Value);
                }
                else
                {
                    this.noticeMap.Add(newmap.Key, new NoticeInfoHelper(newmap.Value));
                }
            }
        }

        /// <summary>
        /// Appends to list without clearing it. A notice with no show_time_ is always added, and an
        /// empty start or end leaves that side of the window open. A notice is skipped while now is
        /// before its start and from its end time onward, so the window includes the start and
        /// excludes the end.
        /// </summary>
        public void GetCanUserNotices(List<NoticeInfoHelper> list)
        {
            noticeMap.Begin( );
            while ( noticeMap.Next( ) )
            {
                if (noticeMap.Value.defData.show_time_ != null)
                {
                    string starttime=noticeMap.Value.defData.show_time_.start_time_;
                    string endtime=noticeMap.Value.defData.show_time_.end_time_;
                    // Times are parsed with the fixed pattern below and zh-CN format info, then
                    // compared with local DateTime.Now. ParseExact throws FormatException on any
                    // string that does not match yyyy-MM-dd HH:mm:ss, and that ends the whole
                    // scan.
                    DateTimeFormatInfo info=new CultureInfo("zh-CN", false).DateTimeFormat;
                    if(!string.IsNullOrEmpty(starttime))
                    {
                        DateTime startDatetime=DateTime.ParseExact(starttime,"yyyy-MM-dd HH:mm:ss",info,DateTimeStyles.None);
                        if (DateTime.Compare(DateTime.Now, startDatetime) == -1)
                            continue;
                    }
                    
                    if(!string.IsNullOrEmpty(endtime))
                    {
                        DateTime endDatetime=DateTime.ParseExact(endtime,"yyyy-MM-dd HH:mm:ss",info,DateTimeStyles.None);
                        if (DateTime.Compare(DateTime.Now, endDatetime) != -1)
                            continue;
                    }
                    
                }
                list.Add(noticeMap.Value);
            }
        }



        public void Load()
        {
            BinCfgManager.Load("DataConfig/NoticeConfig.bytes", this);
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer( );
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer( );
        }

        /// <summary>
        /// Fills noticeMap with Add rather than the insert-or-replace used by RefreshNoticeMap.
        /// </summary>
        public void Prepare()
        {
            this.notice_map_.Begin();
            while (this.notice_map_.Next())
            {
                this.noticeMap.Add(this.notice_map_.Key, new NoticeInfoHelper(this.notice_map_.Value));
            }
        }
    }
}
