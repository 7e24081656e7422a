/*
 * Section list panel, registered as SectionPanel. UpdateSection clears the scroll content and adds
 * one copy of the Prefab/Section prefab for each stage of the given data set.
 */
using UnityEngine;

namespace CALVOVEL
{
    public class ZTZhangJiePanel : BasePanel
    {
        private Transform contentTrans;
        private GameObject sectionObj;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.SectionPanel, this);
            contentTrans = transform.Find("Section Scroll View/Viewport/Content");
            sectionObj = Resources.Load<GameObject>("Prefab/Section");
            Hide();
        }

        public void UpdateSection(int jsonId)
        {
            foreach (Transform item in contentTrans)
            {
                Destroy(item.gameObject);
            }

            // Items are named Section1, Section2 and so on. Each gets the data set's id in its
            // stageId field before Init and then ChangeSectionInfo run.
            for (int i = 0; i < UIGameManager._instance.jsonDataList[jsonId - 1].stage.Count; i++)
            {
                GameObject sectionItem = Instantiate(sectionObj);
                sectionItem.name = "Section" + (i + 1);
                sectionItem.transform.SetParent(contentTrans, false);
                ZTZhangJie section = sectionItem.GetComponent<ZTZhangJie>();
                section.stageId = jsonId;
                section.Init();
                section.ChangeSectionInfo();
            }
        }
    }
}
