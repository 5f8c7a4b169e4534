/*
 * Declares JSON models for classroom state, class and task listings, and online messages. Most are
 * plain property bags. OnlineMessage adds computed properties that turn its link type and module
 * key into a target Url and Module. It also parses StartTime into a DateTime once and keeps the
 * result in a private field for later reads. IsSelected on ClassInfo and ClassTaskInfo has no
 * JsonProperty, so Newtonsoft reads and writes it under its own name.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Rostrum.Entity
{
    public class ClassStatus
    {
        /// <summary>
        /// 是否开始上课
        /// </summary>
        [JsonProperty("isBeginClass")]
        public bool IsBeginClass;

        /// <summary>
        /// 班级信息
        /// </summary>
        [JsonProperty("class")]
        public ClassInfo ClassInfo;
    }

    public class ClassInfo
    {
        /// <summary>
        /// 结束绑定班级id
        /// </summary>
        [JsonProperty("classId")]
        public string ClassId { get; set; }

        /// <summary>
        /// 班级名称
        /// </summary>
        [JsonProperty("className")]
        public string ClassName { get; set; }

        /// <summary>
        /// 班级号
        /// </summary>
        [JsonProperty("classNum")]
        public string ClassNum { get; set; } = "";

        /// <summary>
        /// 时间段
        /// </summary>
        [JsonProperty("period")]
        public string Period { get; set; } = "";
        public bool IsSelected { get; set; }
    }

    public class ClassTaskInfo
    {
        /// <summary>
        /// 城市
        /// </summary>
        [JsonProperty("cityId")]
        public string CityId { get; set; }

        [JsonProperty("classId")]
        public string ClassId { get; set; }

        [JsonProperty("className")]
        public string ClassName { get; set; }

        /// <summary>
        /// The class number is an int here, while ClassInfo keeps it as a string.
        /// </summary>
        [JsonProperty("classNum")]
        public int ClassNum { get; set; }

        /// <summary>
        /// 区县
        /// </summary>
        [JsonProperty("districtId")]
        public string DistrictId { get; set; }

        [JsonProperty("grade")]
        public int Grade { get; set; }

        [JsonProperty("orgId")]
        public string OrgId { get; set; }

        public bool IsSelected { get; set; }
    }

    public class SimpleTaskInfo
    {
        [JsonProperty("cardId")]
        public string CardId { get; set; }

        [JsonProperty("cardName")]
        public string CardName { get; set; }

        [JsonProperty("classId")]
        public string ClassId { get; set; }

        [JsonProperty("className")]
        public string ClassName { get; set; }

        [JsonProperty("ugcState")]
        public int UgcState { get; set; }
    }

    public class OnlineMessageList
    {
        [JsonProperty("records")]
        public List<OnlineMessage> OnlineMsgList;
    }

    public class OnlineMessage
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        [JsonProperty("id")]
        public string MsgId { get; set; }

        /// <summary>
        /// 跳转类型: 0：内链，1：外链
        /// </summary>
        [JsonProperty("linkType")]
        public int? LinkeType { get; set; }

        /// <summary>
        /// 模块名称
        /// </summary>
        [JsonProperty("teaModuleKey")]
        public string ModuleKey { get; set; }

        /// <summary>
        /// 图片链接
        /// </summary>
        [JsonProperty("picture")]
        public string PicUrl { get; set; }


        /// <summary>
        /// 内部跳转地址
        /// </summary>
        [JsonProperty("teaPcUrl")]
        public string InUrl { get; set; }

        /// <summary>
        /// 外部跳转地址
        /// </summary>
        [JsonProperty("teacherLink")]
        public string ExUrl { get; set; }

        /// <summary>
        /// 上线时间，用于排序
        /// </summary>
        [JsonProperty("startTime")]
        public string StartTime { get; set; }

        /// <summary>
        /// 不需要反序列化，根据LinkType属性值就能获得预览界面的Url
        /// </summary>
        [JsonIgnore]
        public string Url
        {
            // Only two cases yield a URL: LinkeType 0 returns InUrl, and LinkeType 1 with an empty
            // ModuleKey returns ExUrl. LinkeType 1 with a ModuleKey set, a null LinkeType, or any
            // other value returns null.
            get
            {
                if (LinkeType == 0)
                {
                    return InUrl;
                }
                if (LinkeType == 1)
                {
                    if (string.IsNullOrEmpty(ModuleKey))
                    {
                        return ExUrl;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 不需要反序列化，根据LinkType属性值就能获得预览界面的Module
        /// </summary>
        [JsonIgnore]
        public string Module
        {
            // Uses the same case split as Url: LinkeType 0 gives ModuleKey, LinkeType 1 with no
            // ModuleKey gives the fixed value external, and every other case gives null.
            get
            {
                if (LinkeType == 0)
                {
                    return ModuleKey;
                }
                if (LinkeType == 1)
                {
                    if (string.IsNullOrEmpty(ModuleKey))
                    {
                        return "external";
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// MinValue marks a value not yet parsed. A successful parse stores its result here, so
        /// later reads skip parsing.
        /// </summary>
        private DateTime m_MsgTime = DateTime.MinValue;

        /// <summary>
        /// 将StartTime转换为时间类型
        /// </summary>
        [JsonIgnore]
        public DateTime MsgTime
        {
            get
            {
                try
                {
                    // A failed TryParse leaves the field at MinValue, so the next read tries
                    // again. For example, a StartTime that is not a date returns MaxValue, which
                    // puts such messages last in an ascending sort by MsgTime.
                    if (m_MsgTime != DateTime.MinValue || DateTime.TryParse(StartTime, out m_MsgTime))
                    {
                        return m_MsgTime;
                    }
                    return DateTime.MaxValue;
                }
                catch (Exception)
                {
                    return DateTime.MaxValue;
                }
            }
        }

        /// <summary>
        /// 给C#数据集合用的提示
        /// </summary>
        [JsonProperty("prompt")]
        public string Msg { get; set; } = "请到其他客户端查看";
    }
}
