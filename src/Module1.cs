/*
 * Two static fields shared program-wide: a flag marking whether the file sequence number is set,
 * and that number.
 */
namespace 资源采集
{
    static class Module1
    {
        public static uint fileIdInitFlags;  //文件序号是否已设置
        public static int fileId;           //写入文件的序号
    }
}
