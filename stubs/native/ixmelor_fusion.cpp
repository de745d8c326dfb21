// Stand-in for the native microarray file library that the SWIG wrapper in src/com/dalrizo/fusion loads (libixmelor_fusion.so).
// It exports only what DalrizoConnection calls: reading a text (GC3.0) CDF file and an XDA expression CHP file.
#include <cstdio>
#include <cstring>
#include <fstream>
#include <string>
#include <vector>
using namespace std;

struct ExpressionResult { float signal; };
struct CHPData { string fileName, error; vector<ExpressionResult> results; };
struct CDFHeader { int numProbeSets; };
struct CDFData { string fileName, error; vector<string> names; CDFHeader header; };

template<class T> static bool get(FILE* f, T& v) { return fread(&v, sizeof v, 1, f) == 1; }
// Strings are an int length followed by that many characters.
static bool skipString(FILE* f) { int n; return get(f, n) && n >= 0 && fseek(f, n, SEEK_CUR) == 0; }

static bool readCHP(CHPData* d, FILE* f) {
	int magic, version, numProbeSets, numQC, assayType, n;
	unsigned short cols, rows;
	if (!get(f, magic) || magic != 65) { d->error = "The file " + d->fileName + " is not an XDA CHP file."; return false; }
	if (!get(f, version) || !get(f, cols) || !get(f, rows) || !get(f, numProbeSets) || !get(f, numQC) || !get(f, assayType)) return false;
	if (assayType != 0) { d->error = "The file " + d->fileName + " does not hold expression results."; return false; }
	// program id, parent CEL file, chip type, algorithm name and version
	for (int i = 0; i < 5; i++) if (!skipString(f)) return false;
	// algorithm parameters, then summary parameters: name and value strings
	for (int k = 0; k < 2; k++) {
		if (!get(f, n)) return false;
		for (int i = 0; i < 2 * n; i++) if (!skipString(f)) return false;
	}
	// background zones: count, smooth factor, then centre x, centre y and background per zone
	float smooth;
	unsigned char analysisType;
	int recordSize;
	if (!get(f, n) || !get(f, smooth) || fseek(f, n * 12L, SEEK_CUR) || !get(f, analysisType) || !get(f, recordSize) || recordSize < 9) return false;
	// each record: detection (1 byte), detection p-value, signal, ...
	vector<char> rec(recordSize);
	for (int i = 0; i < numProbeSets; i++) {
		if (fread(rec.data(), recordSize, 1, f) != 1) return false;
		ExpressionResult r;
		memcpy(&r.signal, &rec[5], 4);
		d->results.push_back(r);
	}
	return true;
}

static bool readCDF(CDFData* d) {
	ifstream in(d->fileName.c_str());
	string line;
	bool block = false;
	if (!in) return false;
	if (!getline(in, line) || line.compare(0, 5, "[CDF]")) { d->error = "The file " + d->fileName + " is not a text CDF file."; return false; }
	while (getline(in, line)) {
		if (!line.empty() && line[line.size() - 1] == '\r') line.erase(line.size() - 1);
		if (line[0] == '[')
			block = line.compare(0, 5, "[Unit") == 0 && line.find("_Block1]") != string::npos;
		else if (block && line.compare(0, 5, "Name=") == 0) {
			d->names.push_back(line.substr(5));
			block = false;
		}
	}
	d->header.numProbeSets = d->names.size();
	return true;
}

extern "C" {
void* CSharp_new_CCHPFileData() { return new CHPData(); }
void CSharp_delete_CCHPFileData(void* p) { delete (CHPData*)p; }
void CSharp_CCHPFileData_SetFileName(void* p, const char* s) { ((CHPData*)p)->fileName = s; }
char* CSharp_CCHPFileData_GetError(void* p) { return strdup(((CHPData*)p)->error.c_str()); }

unsigned CSharp_CCHPFileData_Read(void* p) {
	CHPData* d = (CHPData*)p;
	d->results.clear();
	d->error = "Unable to read the file " + d->fileName;
	FILE* f = fopen(d->fileName.c_str(), "rb");
	if (!f) return 0;
	bool ok = readCHP(d, f);
	fclose(f);
	return ok;
}

void* CSharp_CCHPFileData_GetExpressionResults(void* p, int i) {
	CHPData* d = (CHPData*)p;
	return i >= 0 && i < (int)d->results.size() ? &d->results[i] : NULL;
}

float CSharp_get_CExpressionProbeSetResults_Signal(void* p) { return ((ExpressionResult*)p)->signal; }

void* CSharp_new_CCDFFileData() { return new CDFData(); }
void CSharp_delete_CCDFFileData(void* p) { delete (CDFData*)p; }
void CSharp_CCDFFileData_SetFileName(void* p, const char* s) { ((CDFData*)p)->fileName = s; }
char* CSharp_CCDFFileData_GetError(void* p) { return strdup(((CDFData*)p)->error.c_str()); }
void* CSharp_CCDFFileData_GetHeader(void* p) { return &((CDFData*)p)->header; }
int CSharp_CCDFFileHeader_GetNumProbeSets(void* p) { return ((CDFHeader*)p)->numProbeSets; }

unsigned CSharp_CCDFFileData_Read(void* p) {
	CDFData* d = (CDFData*)p;
	d->names.clear();
	d->header.numProbeSets = 0;
	d->error = "Unable to read the file " + d->fileName;
	return readCDF(d);
}

char* CSharp_CCDFFileData_GetProbeSetName(void* p, int i) {
	CDFData* d = (CDFData*)p;
	return i >= 0 && i < (int)d->names.size() ? strdup(d->names[i].c_str()) : NULL;
}
}
