/*
 * Creates and deletes directories, but refuses to act on any path whose full form is three
 * characters or shorter, such as a drive root. The Try variants wrap the throwing methods and
 * return a BaseResult instead of letting an exception escape.
 */
namespace SyvoMex
{
    using System;
    using System.IO;

    public class PathHelper
    {
        /// <summary>
        /// 创建文件夹路径
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        public static DirectoryInfo DirectoryCreate(string path)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            if (!di.Exists)
            {
                string root = $"{di.FullName}";
                // The guard applies only when the directory is missing; an existing root is
                // returned untouched.
                if (root.Length <= 3)
                {
                    //如果是盘符根目录
                    throw new Exception($"不支持在盘符目录:{root}中创建文件夹");
                }
                Directory.CreateDirectory(root);
            }
            return di;
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="recursive">递归删除文件及子目录</param>
        /// <exception cref="System.Exception"></exception>
        public static void DirectoryDelete(string path,bool recursive = false)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            if (di.Exists) 
            {
                string root = $"{di.FullName}";
                if (root.Length <= 3)
                {
                    //如果是盘符根目录
                    throw new Exception($"不支持在盘符目录:{root}中创建文件夹");
                }
                // recursive is passed through to Directory.Delete, which removes contents only
                // when it is true.
                Directory.Delete(root, recursive);
            }
        }

        /// <summary>
        /// 尝试创建文件夹
        /// </summary>
        public static BaseResult DirectoryTryCreate(string path)
        {
            try
            {
                DirectoryCreate(path);
                // The bool converts implicitly to a successful BaseResult. Any exception from the
                // guard or from the file system becomes a failed result that carries its message
                // and the exception.
                return true;
            }
            catch (Exception e)
            {
                return new BaseResult(false,e.Message,e);
            }
        }

        /// <summary>
        /// 尝试删除文件夹
        /// </summary>
        /// <param name="recursive">递归删除文件及子目录</param>
        public static BaseResult DirectoryTryDelete(string path, bool recursive = false)
        {
            try
            {
                DirectoryDelete(path,recursive);
                return true;
            }
            catch (Exception e)
            {
                return new BaseResult(false, e.Message, e);
            }
        }
    }
}
