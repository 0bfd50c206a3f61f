/*
 * Starts the uploader. It rejoins the command-line words into one string, splits that string on
 * '|' into positional fields and checks that the first field names an existing file. It then
 * copies the fields onto a ProgressForm and into the shared NetUtil.NET_URL, and runs that form as
 * the message loop. With no arguments, or a file that does not exist, it shows a notice and
 * returns without running any form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using CourseToPlatform.types;

namespace CourseToPlatform
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (0 == args.Length)
            {
                MessageBox.Show("没有传入需要上传的文件路径！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Windows.Forms.Application.Exit();
            }
            else
            {
                // Rejoining with single spaces undoes the shell's split of a field that contains
                // spaces. For example, the words "C:\My" and "pack.zip|Math|..." become "C:\My
                // pack.zip|Math|..." before the '|' split.
                string parameters = "";
                for(var j=0; j < args.Length; j++){
                    if (j == args.Length - 1)
                        parameters += args[j];
                    else
                        parameters += args[j] + " ";
                }
                // Field order is: 0 file, 1 course name, 2 typeId, 3 projectId, 4 userId, 5
                // remark, 6 server base URL, 7 course type, 8 to 10 mini-course settings, 11
                // upload path, 12 submit path, 13 user account, 14 themeId.
                args = parameters.Split('|');
                string filename = args[0];
                if (!File.Exists(filename))
                {
                    MessageBox.Show("文件不存在:" + filename, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Windows.Forms.Application.Exit();
                }
                else
                {
                    ProgressForm frm = new ProgressForm();

                    frm.uploadFilePath = filename;//上传文件路径

                    frm.packageFile = args[0];//打包文件 
                    frm.courseName = args[1];
                    frm.typeId = args[2];
                    frm.projectId = args[3];
                    frm.userId = args[4];
                    frm.fileSize = FileUtil.GetFileLength(frm.uploadFilePath);
                    NetUtil.NET_URL = args[6];
                    frm.courseType =args[7];//课件类型
                    if (frm.courseType == CourseType.MINI_COURSE)//微课
                    {
                        frm.validateType =args[8];//验证方式
                        frm.coursePassword = args[9];//验证密码
                        frm.userList = args[10];//允许学习人员名单
                    }
                    // Fields 11 to 14 are read for every course type, so the string needs at least
                    // fifteen fields. Slots 8 to 10 must be present even when they are not read.
                    frm.uploadPath = args[11];//上传路径
                    frm.submitUrl = args[12];//提交数据url

                    frm.userNo = args[13];//用户账户
                    frm.themeId = args[14];
                    if(args.Length > 5)//备注
                        frm.remark = args[5];
                    Application.Run(frm);
                }
            }
        }
    }
}
