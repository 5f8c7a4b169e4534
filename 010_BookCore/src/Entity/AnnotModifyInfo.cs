/*
 * Collects added ids, removed ids and annotation records for one change, with an optional Modified
 * value. Each list is created once and handed out by reference, so callers fill it in place.
 */
using System;
using System.Collections.Generic;

namespace BookCore.Entity
{
    public class AnnotModifyInfo
    {
        private List<String> addIds = new List<string>();
        private List<String> removedIds = new List<string>();
        private List<AnnotInfo> ais = new List<AnnotInfo>();
        public long? Modified { get; set; }
        public List<String> AddIds { get { return addIds; } }
        public List<String> RemovedIds { get { return removedIds; } }
        public List<AnnotInfo> AnnotInfos { get { return ais; } }
    }
}
