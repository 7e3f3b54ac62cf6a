/* Stand-in for the native workflow engine WAPI.dll (the engine host program is not available here).
 * It exports only the entry points that the project's jobs reach, with the C shapes of part 002's
 * DllImports. Its data are plain XML files under $WF_SCENARIODB: common/applications.xml, users.xml,
 * roles.xml, services.xml, Common/DataTypes.xml, WorkflowProcesses/NAME.xml (templates),
 * instances/N.xml (process instances, numbered from 1) and trace.log. Every answer is computed from
 * those files. Returned strings are malloc'd (Mono frees them); an error sets iCode 1 and sMsg. */
#define _GNU_SOURCE
#include <dirent.h>
#include <limits.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>
#include <libxml/parser.h>

#define OPTS (XML_PARSE_NOBLANKS | XML_PARSE_NOERROR | XML_PARSE_NOWARNING)
#define ROOT xmlDocGetRootElement

typedef struct { int iCode; char *sMsg; } Response;

/* $WF_SCENARIODB/<formatted name>, in a per-thread buffer that the next call reuses */
static char *fpath(const char *sFmt, ...)
{
	static __thread char sPath[4096];
	va_list v;
	int n = snprintf(sPath, sizeof sPath, "%s/", getenv("WF_SCENARIODB"));
	va_start(v, sFmt);
	vsnprintf(sPath + n, sizeof sPath - n, sFmt, v);
	va_end(v);
	return sPath;
}

static char *fail(Response *r, const char *sFmt, ...)
{
	va_list v;
	va_start(v, sFmt);
	r->iCode = 1;
	if (vasprintf(&r->sMsg, sFmt, v) < 0)
		r->sMsg = NULL;
	va_end(v);
	return NULL;
}

static xmlDocPtr load(Response *r, const char *sFile)
{
	xmlDocPtr doc = xmlReadFile(sFile, NULL, OPTS);
	if (!doc)
		fail(r, "cannot read %s", sFile);
	return doc;
}

static xmlDocPtr instance(Response *r, long long lId)
{
	return load(r, fpath("instances/%lld.xml", lId));
}

static void save(xmlDocPtr doc, long long lId)
{
	mkdir(fpath("instances"), 0777);
	xmlSaveFormatFile(fpath("instances/%lld.xml", lId), doc, 1);
	xmlFreeDoc(doc);
}

/* first child element sName of parent (whose sAttr equals sValue when sAttr is given) */
static xmlNodePtr find(xmlNodePtr parent, const char *sName, const char *sAttr, const char *sValue)
{
	xmlNodePtr node;
	for (node = parent ? parent->children : NULL; node; node = node->next)
	{
		xmlChar *s = sAttr ? xmlGetProp(node, BAD_CAST sAttr) : NULL;
		int bMatch = node->type == XML_ELEMENT_NODE && !strcmp((char *) node->name, sName) && (!sAttr || (s && !strcmp((char *) s, sValue)));
		xmlFree(s);
		if (bMatch)
			return node;
	}
	return NULL;
}

static char *dump(xmlNodePtr node)
{
	xmlBufferPtr buf = xmlBufferCreate();
	char *s;
	xmlNodeDump(buf, node->doc, node, 0, 0);
	s = strdup((char *) xmlBufferContent(buf));
	xmlBufferFree(buf);
	return s;
}

/* the markup of a built list, which is then freed */
static char *wrap(xmlNodePtr list)
{
	char *s = dump(list);
	xmlFreeNode(list);
	return s;
}

/* the root element of sFile, or its child sName whose Key is sKey */
static char *lookup(Response *r, const char *sFile, const char *sName, const char *sKey)
{
	xmlDocPtr doc = load(r, fpath("%s", sFile));
	xmlNodePtr node = doc && sName ? find(ROOT(doc), sName, "Key", sKey) : ROOT(doc);
	char *s = node ? dump(node) : doc ? fail(r, "%s %s not found", sName, sKey) : NULL;
	xmlFreeDoc(doc);
	return s;
}

/* <Activities> of the instances lFrom..lTo (up to the first missing one) whose Log Owner is sOwner (any when NULL) */
static char *activities(Response *r, long long lFrom, long long lTo, const char *sOwner)
{
	xmlNodePtr list = xmlNewNode(NULL, BAD_CAST "Activities"), node;
	xmlDocPtr doc;
	long long i;
	for (i = lFrom; i <= lTo && (doc = xmlReadFile(fpath("instances/%lld.xml", i), NULL, OPTS)); i++)
	{
		for (node = find(ROOT(doc), "Activities", NULL, NULL), node = node ? node->children : NULL; node; node = node->next)
		{
			xmlChar *s = xmlGetProp(find(node, "Log", NULL, NULL), BAD_CAST "Owner");
			if (!sOwner || (s && !strcmp((char *) s, sOwner)))
				xmlAddChild(list, xmlCopyNode(node, 1));
			xmlFree(s);
		}
		xmlFreeDoc(doc);
	}
	if (i == lFrom && lFrom == lTo)
		fail(r, "process %lld not found", lFrom);
	return wrap(list);
}

/* sets the instance's Status to RUNNING; with sActivity, that activity must be one of the instance */
static void run(Response *r, long long lId, const char *sActivity)
{
	xmlDocPtr doc = instance(r, lId);
	if (!doc)
		return;
	if (sActivity && !find(find(ROOT(doc), "Activities", NULL, NULL), "Activity", "Name", sActivity))
	{
		fail(r, "activity %s not found in process %lld", sActivity, lId);
		xmlFreeDoc(doc);
		return;
	}
	xmlSetProp(ROOT(doc), BAD_CAST "Status", BAD_CAST "RUNNING");
	save(doc, lId);
}

void *InitSession(Response *r)
{
	DIR *dir = opendir(fpath(""));
	if (dir)
		closedir(dir);
	else
		fail(r, "scenario directory %s not found", fpath(""));
	return NULL;
}

void *LoggerLevel(const char *sLog, int iLevel)
{
	static const char *vLevels[] = {"", "FATAL", "ERROR", "WARNING", "INFO", "DEBUG", "CODEPATH", "CODEBLOCK"};
	FILE *f = fopen(fpath("trace.log"), "a");
	if (f)
	{
		fprintf(f, "%s %s\n", vLevels[iLevel], sLog);
		fclose(f);
	}
	return NULL;
}

char *GetScenarioDBDirectory(Response *r)
{
	char *s = getenv("WF_SCENARIODB");
	return s ? strdup(s) : fail(r, "WF_SCENARIODB is not set");
}

char *getApplications(Response *r) { return lookup(r, "common/applications.xml", NULL, NULL); }
char *getUsers(Response *r) { return lookup(r, "common/users.xml", NULL, NULL); }
char *getRoles(Response *r) { return lookup(r, "common/roles.xml", NULL, NULL); }
char *getRolesBykey(const char *sKey, Response *r) { return lookup(r, "common/roles.xml", "Role", sKey); }
char *getDataType(const char *sKey, Response *r) { return lookup(r, "Common/DataTypes.xml", "DataType", sKey); }

static int isXML(const struct dirent *file) { return strstr(file->d_name, ".xml") != NULL; }

char *getWorkflowList(Response *r)
{
	struct dirent **vFiles;
	xmlNodePtr list;
	int i, iCount = scandir(fpath("WorkflowProcesses"), &vFiles, isXML, alphasort);
	if (iCount < 0)
		return fail(r, "cannot read %s", fpath("WorkflowProcesses"));
	list = xmlNewNode(NULL, BAD_CAST "Workflows");
	for (i = 0; i < iCount; i++)
	{
		xmlDocPtr doc = xmlReadFile(fpath("WorkflowProcesses/%s", vFiles[i]->d_name), NULL, OPTS);
		if (doc)
			xmlAddChild(list, xmlCopyNode(ROOT(doc), 1));
		xmlFreeDoc(doc);
		free(vFiles[i]);
	}
	free(vFiles);
	return wrap(list);
}

char *getProcesses(Response *r)
{
	xmlNodePtr list = xmlNewNode(NULL, BAD_CAST "Workflows");
	xmlDocPtr doc;
	long long i;
	for (i = 1; (doc = xmlReadFile(fpath("instances/%lld.xml", i), NULL, OPTS)); i++)
	{
		xmlAddChild(list, xmlCopyNode(ROOT(doc), 1));
		xmlFreeDoc(doc);
	}
	return wrap(list);
}

char *createNewProcessInstance(const char *sWorkflowName, long long *plId, Response *r)
{
	xmlDocPtr doc = load(r, fpath("WorkflowProcesses/%s.xml", sWorkflowName));
	xmlNodePtr node;
	char sId[32], *s;
	long long i;
	if (!doc)
		return NULL;
	for (i = 1; !access(fpath("instances/%lld.xml", i), F_OK); i++)
		;
	snprintf(sId, sizeof sId, "%lld", i);
	xmlSetProp(ROOT(doc), BAD_CAST "ProcessId", BAD_CAST sId);
	xmlSetProp(ROOT(doc), BAD_CAST "Status", BAD_CAST "CREATED");
	for (node = find(ROOT(doc), "Activities", NULL, NULL), node = node ? node->children : NULL; node; node = node->next)
		xmlSetProp(node, BAD_CAST "ProcessId", BAD_CAST sId);
	*plId = i;
	s = dump(ROOT(doc));
	save(doc, i);
	return s;
}

char *getProcessInstance(Response *r, long long lId)
{
	xmlDocPtr doc = instance(r, lId);
	char *s = doc ? dump(ROOT(doc)) : NULL;
	xmlFreeDoc(doc);
	return s;
}

char *getProcessInstanceAttributes(Response *r, long long lId)
{
	xmlDocPtr doc = instance(r, lId);
	xmlNodePtr node = doc ? find(ROOT(doc), "Attributes", NULL, NULL) : NULL;
	char *s = node ? dump(node) : doc ? strdup("") : NULL;
	xmlFreeDoc(doc);
	return s;
}

char *setProcessInstanceAttributes(const char *sXMLAttributes, long long lId, Response *r)
{
	xmlDocPtr doc = instance(r, lId), in;
	xmlNodePtr node, old;
	char *s;
	if (!doc)
		return NULL;
	in = xmlReadMemory(sXMLAttributes, strlen(sXMLAttributes), NULL, NULL, OPTS);
	node = xmlDocCopyNode(ROOT(in), doc, 1);
	xmlFreeDoc(in);
	if (!node)
	{
		xmlFreeDoc(doc);
		return fail(r, "attributes are not XML");
	}
	if ((old = find(ROOT(doc), "Attributes", NULL, NULL)))
		xmlFreeNode(xmlReplaceNode(old, node));
	else
		xmlAddChild(ROOT(doc), node);
	s = dump(node);
	save(doc, lId);
	return s;
}

void startProcessInstance(long long lId, Response *r) { run(r, lId, NULL); }
void restartProcessInstance(const char *sActivity, long long lId, Response *r) { run(r, lId, sActivity); }

char *getActivitiesByProcess(Response *r, long long lId) { return activities(r, lId, lId, NULL); }
char *getAllActivityList(const char *sUser, Response *r) { return activities(r, 1, LLONG_MAX, NULL); }
char *getActivityList(const char *sUser, Response *r) { return activities(r, 1, LLONG_MAX, sUser); }
char *getAllMyActivityList(const char *sUser, Response *r) { return activities(r, 1, LLONG_MAX, sUser); }
char *getWorkItemListByNotify(const char *sOwner, Response *r) { return activities(r, 1, LLONG_MAX, sOwner); }
char *getWorkItemListRunningNoNotify(const char *sOwner, Response *r) { return activities(r, 1, LLONG_MAX, sOwner); }

/* sets the Log Status of the activity (its ProcessId and Name read from sXMLActivity) to RUNNING */
void doWorkItem(const char *sXMLActivity, const char *sOwner, Response *r)
{
	xmlDocPtr in = xmlReadMemory(sXMLActivity, strlen(sXMLActivity), NULL, NULL, OPTS), doc;
	xmlChar *sId = xmlGetProp(ROOT(in), BAD_CAST "ProcessId"), *sName = xmlGetProp(ROOT(in), BAD_CAST "Name");
	long long lId = sId ? atoll((char *) sId) : 0;
	xmlNodePtr log;
	if ((doc = instance(r, lId)))
	{
		log = find(find(find(ROOT(doc), "Activities", NULL, NULL), "Activity", "Name", (char *) sName), "Log", NULL, NULL);
		if (log)
		{
			xmlSetProp(log, BAD_CAST "Status", BAD_CAST "RUNNING");
			save(doc, lId);
		}
		else
		{
			fail(r, "activity %s not found in process %lld", sName, lId);
			xmlFreeDoc(doc);
		}
	}
	xmlFree(sId);
	xmlFree(sName);
	xmlFreeDoc(in);
}
