using System;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ElreBex
{
    // 압축 유틸리티
    internal class TextCodec
    {
        /*
        Decompress 함수 - Base64 문자열을 압축 해제하고 원래 문자열을 반환하는 함수
        목적 : 
            - Base64 인코딩된 GZIP 압축 문자열을 받아서 원래의 문자열로 압축 해제
            - 압축된 문자열이 아니면 입력 문자열을 그대로 반환

        메소드 구문 분석: 
            - 조건문 if (IsCompressedBase64(Code)) : 입력된 문자열이 압축된 Base64인지 확인 (IsCompressedBase64 메소드 사용)
            - GZipStream (MemoryStream baseStream, CompressionMode mode) :
                - MemoryStream baseStream : base64로 인코딩된 문자열의 바이트를 메모리에 저장
                - CompressionMode mode : 압축을 풀 수 있도록 Decompress 모드
            - StreamReader (GZipStream stream) :
                - GZipStream stream : 압축 해제된 데이터 스트림
        */
        public static string Decompress(string Code)
        {
            // Plain text falls through unchanged, so stored values may mix compressed and
            // uncompressed text. A null argument throws in the check.
            if (IsCompressedBase64(Code))  // 인자의 문자열이 압축된 base64 문자열인지 체크한다.
            {
                // The check only looks at the prefix and alphabet. A string that passes it but is
                // not valid Base64 or gzip throws here instead of being returned as is.
                using (var memoryStream = new MemoryStream(Convert.FromBase64String(Code)))
                using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                using (var streamReader = new StreamReader(gzipStream))
                {
                    // StreamReader detects encoding and defaults to UTF-8, matching the UTF-8 that
                    // Compress writes.
                    return streamReader.ReadToEnd();
                }
            }
            else
            {
                return Code;
            }
        }

        /*
        Compress 함수 - 문자열을 압축하여 Base64로 인코딩된 문자열 반환하는 함수
        목적 : 
            - 문자열을 받아서 압축하여 Base64로 인코딩된 문자열 반환

        메소드 구문 분석: 
            - GZipStream (MemoryStream ms, CompressionMode mode) : 
                - MemoryStream ms : 압축된 데이터 저장
                - CompressionMode mode : 압축 모드
            - StreamWriter (GZipStream stream) : 
                - GZipStream stream : 문자열을 압축하여 기록하는 스트림
        */
        public static string Compress(string Code)
        {
            // Compress always produces output, even for an empty string, so
            // Decompress(Compress(s)) returns s.
            using (var memoryStream = new MemoryStream())
            {
                // The gzip stream must be disposed before ToArray so its trailer is flushed. The
                // inner using closes first for that reason.
                using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Compress))
                using (var streamWriter = new StreamWriter(gzipStream))
                {
                    streamWriter.Write(Code);
                }
                // MemoryStream.ToArray still works after the stream has been closed.
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        /*
        IsCompressedBase64 함수 - 입력된 문자열이 압축된 Base64 문자열인지 검사하는 함수
        목적 : 
            - 입력된 문자열이 Base64 인코딩된 문자열인지 확인하고, 압축된 문자열인지도 확인
            - 문자열의 공백을 제거한 뒤 길이가 4의 배수인지 확인하여 적합성 검사 수행
            - Base64 문자열의 규칙을 충족하는지 검사하여 압축 여부 판단

        메소드 구문 분석: 
            - String.Trim() : 문자열의 양 끝에 있는 공백 제거
            - String.Length : 문자열의 길이 반환
            - Regex.IsMatch() : Base64 문자열의 형식을 정규 표현식을 사용하여 검사
        */
        private static bool IsCompressedBase64(string Code)
        {
            string trimmedCode = Code.Trim();
            // Base64 pads to whole 4-character groups, so a 20-byte gzip result is 28 characters.
            // Trimming applies only to this check.
            if (trimmedCode == "" || trimmedCode.Length % 4 != 0) return false;  // 조건-1: 문자열이 공백이거나 길이가 4의 배수가 아닌 경우 false 반환
            // 조건-2: 문자열 첫 부분이 압축된 Base64 문자열의 규칙을 충족하지 않으면 false 반환
            return Regex.IsMatch(trimmedCode, @"^H4sIA[A-Za-z0-9+/=]+$", RegexOptions.None);
        }

        /// <summary>
        /// 텍스트를 txt 파일로 저장
        /// </summary>
        /// <param name="filePath">txt 파일 경로</param>
        /// <param name="sourceText"> 파일 내용 </param>
        public static async Task WriteTextFileAsync(string filePath, string sourceText)
        {
            // FileMode.Create truncates an existing file, so earlier contents are lost.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            using (StreamWriter writer = new StreamWriter(fileStream))
            {
                for (int i = 0; i < sourceText.Length; i++)
                {
                    // Characters go out one at a time, and the writer's buffer batches them. A
                    // null sourceText throws.
                    await writer.WriteAsync(sourceText[i]);
                }
            }
        }

    }
}
