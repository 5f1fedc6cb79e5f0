#nullable enable

using System;
using System.Collections.Generic;
using Realms;
using Realms.Schema;

namespace Quanero.Database.Contracts.Dto.Unified
{
    /// <summary>
    /// Realm 数据模型
    /// </summary>
    [MapTo("FontCacheRecords")]
    [Preserve(AllMembers = true)]
    public partial class FontCacheRecordDto : IRealmObject
    {
        /// <summary>
        /// 字体文件的MD5哈希值（小写）
        /// </summary>
        [PrimaryKey]
        public string FontMd5 { get; private set; }

        /// <summary>
        /// 记录创建时间
        /// </summary>
        public DateTimeOffset CreatedAt { get; private set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTimeOffset ModifiedAt { get; set; }

        /// <summary>
        /// 缓存字体的绝对路径（不含文件名）
        /// </summary>
        public string FontPath { get; private set; }

        /// <summary>
        /// 字体被引用次数（至少为0，0表示可清理）
        /// </summary>
        public int UsageCount { get; set; } // 核心引用计数字段

        /// <summary>
        /// 持有该字体的子字体事项ID
        /// </summary>
        public IList<string> Retainers { get; } = new List<string>();

        /// <summary>
        /// Realm 需要一个无参构造函数
        /// </summary>
        public FontCacheRecordDto() { }

        /// <summary>
        /// 构造函数，用于从领域对象创建 Realm 对象
        /// </summary>
        public FontCacheRecordDto(
            string fontMd5,
            DateTimeOffset createdAt,
            DateTimeOffset modifiedAt,
            string fontPath,
            int usageCount,
            IEnumerable<string>? retainers = null)
        {
            FontMd5 = fontMd5;
            CreatedAt = createdAt;
            ModifiedAt = modifiedAt;
            FontPath = fontPath;
            UsageCount = usageCount;

            // A null retainers argument counts as none. Retainers has no setter, so entries are
            // added to the list Realm supplies rather than assigned.
            foreach (var retainer in retainers ?? [])
            {
                Retainers.Add(retainer);
            }
        }

        /// <summary>
        /// 从领域对象转换为数据传输对象
        /// </summary>
        /// <param name="domainEntity">领域对象</param>
        /// <returns>数据传输对象</returns>
        public static FontCacheRecordDto FromDomain(Models.Unified.FontCacheRecord domainEntity)
        {
            // The domain LastUsageTime becomes ModifiedAt. new DateTimeOffset(DateTime) reads
            // DateTime.Kind: Utc gets a zero offset, while Local and Unspecified get the machine's
            // local offset.
            return new FontCacheRecordDto(
                domainEntity.FontMd5,
                new DateTimeOffset(domainEntity.CreatedAt),
                new DateTimeOffset(domainEntity.LastUsageTime),
                domainEntity.FontPath,
                domainEntity.UsageCount,
                domainEntity.Retainers);
        }

        /// <summary>
        /// 转换为领域对象
        /// </summary>
        /// <returns>领域对象</returns>
        public Models.Unified.FontCacheRecord ToDomain()
        {
            // .UtcDateTime returns the stored instant as UTC with Kind Utc, like the domain's
            // DateTime.UtcNow. The spread copies Retainers, so the domain object
            // holds its own list, not the Realm list.
            return new Models.Unified.FontCacheRecord(
                FontMd5, CreatedAt.UtcDateTime, ModifiedAt.UtcDateTime, 
                FontPath, UsageCount, [.. Retainers]);
        }
    }
}
