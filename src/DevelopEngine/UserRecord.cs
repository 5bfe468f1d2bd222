/*
 * Declares a task-progress record with kind, id and count, plus an empty singleton.
 */
using DevelopEngine;

namespace DevelopEngine
{
    // 任务完成度
    public class RecordElement
    {
        // 记录的种类
        public int RecordClasss;
        // 记录的id
        public uint RecordId;
        // 记录的次数
        public uint RecordTime;
    };

    public class UserRecord : Singleton<UserRecord>
    {
    }
}
