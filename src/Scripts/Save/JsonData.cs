/*
 * Serializable shapes for question content. A JsonData holds a list of stages, and each
 * SectionData describes one question with its text, answer, hint, four integer answer fields, an
 * answer image and three state flags.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class JsonData
{
    [SerializeField]
    public List<StageData> stage;
}
[System.Serializable]
public class SectionData
{
    public int sectionId;
    public string sectionName;
    public string question;
    public string answer;
    public string hint;
    public int answer_x;
    public int answer_y;
    public int answer_w;
    public int answer_h;
    public string answer_image;
    public bool isHint;
    public bool isSectionOpen;
    public bool isPrefect;
}
