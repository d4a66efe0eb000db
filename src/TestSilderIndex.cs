/*
 * Inserts one line into an existing text file. The whole file is read into a list of lines, the
 * new line is inserted or appended, and the file is then rewritten from that list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

public class TestSilderIndex : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    //向文件指定行插入文字 
    //path：文件所在路径
    //linIndex：插入位置，索引值从0开始，行数从1开始
    //addContent：添加记录
    public void AddStringInFile(string path, int lineIndex, string addContent)
    {
        // A missing path only logs an error, and no file is created.
        if (File.Exists(path))
        {
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate);
            StreamReader sr = new StreamReader(fs);
            List<string> lines = new List<string>();
            while (sr.Peek() > -1)
            {
                lines.Add(sr.ReadLine());
            }
            // For a 3-line file, index 1 inserts before the second line, index 3 appends after the
            // last line, and index 4 logs an error and leaves the file unchanged.
            if (lineIndex < lines.Count)
            {
                lines.Insert(lineIndex, addContent);//插在第几行前面
            }
            else if (lineIndex == lines.Count)
            {
                lines.Add(addContent);
            }
            else
            {
                sr.Close();
                fs.Close();
                Debug.LogError(path + "插入内容：" + addContent + "失败，插入行数超出范围：当前行数最大支持索引" + lines.Count + "插入需求：" + lineIndex);
                return;
            }
            sr.Close();
            // FileMode.Create truncates the file, so the list written back must hold the full
            // content; each line ends with the writer's default newline.
            fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            for (int i = 0; i < lines.Count; i++)
            {
                sw.WriteLine(lines[i]);
            }
            sw.Flush();
            sw.Close();
            fs.Close();

        }
        else
        {
            Debug.LogError(path + "文件不存在！");
        }
    }
}
